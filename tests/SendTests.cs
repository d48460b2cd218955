using System;
using System.Linq;
using System.Windows.Forms;
using MessageSender;
using MessageSender.src;
using MessageSender.src.UI;
using OutlookHost;
using SmsGateway;
using Xunit;

namespace Tests
{
    public class SendTests
    {
        public SendTests()
        {
            Dialogs.clearRegistry();
        }

        // Saves the settings as the configuration dialog does
        internal static void configure(string password)
        {
            OptionsManager.setLogin("user");
            OptionsManager.setPassword(password);
            OptionsManager.setServerURL("localhost");
            OptionsManager.serverPort = "1";
            OptionsManager.save();
        }

        [Fact]
        public void TheRibbonsSendDialogSendsDigitsPortAndMessageAndShowsTheAnswer()
        {
            var gateway = new Gateway("user", "secret");
            gateway.start();
            try
            {
                configure("secret");
                var host = new Host(new AddinModule());
                host.Show();
                Form dialog = null;
                string answer = null;
                Dialogs.run(() => Dialogs.click(host, "Send dialog"),
                    form =>
                    {
                        dialog = form;
                        Dialogs.box(form, 0).Text = "+380 (44) 123-45-67";
                        Dialogs.box(form, 1).Text = "Привіт & bye: 5+5";
                        Dialogs.click(form, "Send");
                    },
                    box => { answer = Dialogs.message(box); box.Close(); });

                host.Close();
                Assert.IsType<SendWidget2>(dialog);
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(new[] { "380441234567", "1", "Привіт & bye: 5+5" }, gateway.received.Single());
                Assert.StartsWith("SMS to 380441234567 on port 1", answer);
            }
            finally { gateway.stop(); }
        }

        [Fact]
        public void SendRefusesAndTheGatewayGetsNothing()
        {
            var gateway = new Gateway("user", "secret");
            gateway.start();
            string shown = null;
            Action<Form> read = box => { shown = Dialogs.message(box); box.Close(); };
            try
            {
                OptionsManager.load();
                bool sent = true;
                Dialogs.run(() => sent = MessageSender.src.MessageSender.send("0123", "hi"),
                    read, form => { Assert.IsType<OptionsWidget>(form); Dialogs.click(form, "Cancel"); });
                Assert.False(sent);
                Assert.Contains("not valid", shown);

                configure("secret");
                Dialogs.run(() => sent = MessageSender.src.MessageSender.send("01 23 abc", "hi"), read);
                Assert.False(sent);
                Assert.Contains("wrong format", shown);

                Dialogs.run(() => sent = MessageSender.src.MessageSender.send("0123", ""), read);
                Assert.False(sent);
                Assert.Contains("empty", shown);

                configure("wrong");
                Dialogs.run(() => sent = MessageSender.src.MessageSender.send("0123", "hi"), read);
                Assert.False(sent);
                Assert.Contains("401", shown);

                configure("secret");
                gateway.stop();
                Dialogs.run(() => sent = MessageSender.src.MessageSender.send("0123", "hi"), read);
                Assert.False(sent);
                Assert.Empty(gateway.received);
            }
            finally { gateway.stop(); }
        }
    }
}
