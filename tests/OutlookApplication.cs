using System;
using Office = Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Tests
{
    // An Outlook application that gives the add-in its UI language
    class OutlookApplication : Outlook._Application, Office.LanguageSettings
    {
        int language;

        public OutlookApplication(int language) { this.language = language; }

        public Office.LanguageSettings LanguageSettings { get { return this; } }

        public int get_LanguageID(Office.MsoAppLanguageID id) { return language; }

        public Outlook.Explorer ActiveExplorer() { throw new NotSupportedException("no explorer here"); }
    }
}
