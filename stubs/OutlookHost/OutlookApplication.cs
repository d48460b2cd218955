// Stand-in for Outlook's application object: it gives the add-in its UI language. There is no
// explorer here: only the contact menu asks for one, and no stand-in raises it.
using System;
using Office = Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookHost
{
    public class OutlookApplication : Outlook._Application, Office.LanguageSettings
    {
        int language;

        public OutlookApplication(int language) { this.language = language; }

        public Office.LanguageSettings LanguageSettings { get { return this; } }

        public int get_LanguageID(Office.MsoAppLanguageID id) { return language; }

        public Outlook.Explorer ActiveExplorer() { throw new NotSupportedException("no explorer here"); }
    }
}
