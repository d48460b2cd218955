namespace MessageSender.src.UI
{
    // The send dialog opened with a context-menu caption such as "Business: 0123": only the
    // number after the label is preset; a recipient without a label is taken as it is
    class SendWidget2 : SendWidget
    {
        public SendWidget2(string recipient) : base(numberOf(recipient))
        { }

        static string numberOf(string recipient)
        {
            int label = recipient.IndexOf(": ");
            return label < 0 ? recipient : recipient.Substring(label + 2);
        }
    }
}
