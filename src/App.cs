using Outlook = Microsoft.Office.Interop.Outlook;

namespace MessageSender.src
{
    // Keeps the Outlook application and the add-in module handed over at start-up
    class App
    {
        public static Outlook._Application outlookApp;
        public static AddinModule addinModule;

        private App()
        { }

        public static void init(Outlook._Application app, AddinModule module)
        {
            outlookApp = app;
            addinModule = module;
        }
    }
}
