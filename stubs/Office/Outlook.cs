// Stand-in for Microsoft.Office.Interop.Outlook (Outlook, the host program): the interfaces the
// add-in calls, with those members only. A host implements them.
namespace Microsoft.Office.Interop.Outlook
{
    public interface _Application
    {
        Microsoft.Office.Core.LanguageSettings LanguageSettings { get; }
        Explorer ActiveExplorer();
    }

    public interface Explorer
    {
        Selection Selection { get; }
    }

    public interface Selection
    {
        int Count { get; }
        object Item(object index);
    }

    public interface ContactItem
    {
        string LastNameAndFirstName { get; }
        string BusinessTelephoneNumber { get; }
        string HomeTelephoneNumber { get; }
        string MobileTelephoneNumber { get; }
    }
}
