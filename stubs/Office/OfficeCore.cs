// Stand-in for Microsoft.Office.Core (the Office type library): only the members the add-in calls.
namespace Microsoft.Office.Core
{
    public enum MsoAppLanguageID
    {
        msoLanguageIDUI = 2
    }

    public interface LanguageSettings
    {
        int get_LanguageID(MsoAppLanguageID id);
    }
}
