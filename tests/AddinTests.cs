/*
 * xUnit tests that load AddinModule through the stub framework's Load, with an OutlookApplication
 * reporting LCID 1058 and host version 16, and then drive it by raising the Click of a command-bar
 * button found by its caption. Dialog tests give Dialogs.run the opening click, followed by
 * handlers for the windows the test expects, in order. Results are checked in the module's state,
 * in OptionsManager and in the HKCU Software\MessageSender key. xUnit builds a new instance for
 * each test, so the constructor clears that key before every test.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AddinExpress.MSO;
using MessageSender;
using MessageSender.src;
using MessageSender.src.UI;
using Microsoft.Win32;
using OutlookHost;
using Xunit;

namespace Tests
{
    public class AddinTests
    {
        const string root = "HKEY_CURRENT_USER\\Software\\MessageSender";

        public AddinTests()
        {
            Dialogs.clearRegistry();
        }

        static AddinModule load()
        {
            var module = new AddinModule();
            module.Load(new OutlookApplication(1058), 16);
            return module;
        }

        static void click(AddinModule module, string caption)
        {
            // This searches every button in the module's container, both in the menu and on the
            // toolbar, and First throws when no caption matches, which fails the test.
            module.GetContainer().Components.OfType<ADXCommandBarButton>().First(b => b.Caption == caption).RaiseClick();
        }

        [Fact]
        public void LoadTakesOutlooksLanguageTheSavedSettingsAndTheSavedToolbarVisibility()
        {
            Registry.SetValue(root, "login", "user");
            Registry.SetValue(root, "password", "secret");
            Registry.SetValue(root, "server_url", "gateway.local");
            Registry.SetValue(root, "server_port", "2");
            Registry.SetValue(root, "bar_visible", false);

            var module = load();

            // The LCID reported by the stub Outlook must become the thread's UI culture during
            // load.
            Assert.Equal(1058, Thread.CurrentThread.CurrentUICulture.LCID);
            Assert.Same(module, AddinModule.CurrentInstance);
            Assert.Same(module, App.addinModule);
            Assert.True(OptionsManager.isValid());
            Assert.Equal("user", OptionsManager.getLogin());
            Assert.Equal("gateway.local", OptionsManager.getServerURL());
            Assert.Equal("2", OptionsManager.getServerPort());
            // The saved bar_visible value of false must leave the explorer toolbar hidden after
            // load.
            Assert.False(module.adxOlExplorerCommandBar1.Visible);
            Assert.False(module.adxOlExplorerCommandBar1.UseForRibbon);
            Assert.False(module.GetContainer().Components.OfType<ADXOlExplorerMainMenu>().Single().UseForRibbon);
        }

        [Fact]
        public void OptionsSavesToTheRegistryAndTheNextLoadReadsItBack()
        {
            var module = load();
            // configure is given login, password, server and port in the same order as the
            // dialog's fields.
            Dialogs.run(() => click(module, "Options"), Dialogs.configure("user", "secret", "SMS-Gateway.local", "3"));
            Assert.Equal("SMS-Gateway.local", Registry.GetValue(root, "server_url", null));

            // The in-memory values are changed before loading again, so the checks below pass only
            // if load replaces them with the saved ones.
            OptionsManager.setLogin("someone else");
            OptionsManager.serverPort = "1";
            load();
            Assert.True(OptionsManager.isValid());
            Assert.Equal("user", OptionsManager.getLogin());
            Assert.Equal("secret", OptionsManager.getPassword());
            Assert.Equal("3", OptionsManager.getServerPort());
        }

        [Fact]
        public void ABadServerIsRefusedAndNothingIsSaved()
        {
            var module = load();
            string refusal = null;
            bool stayedOpen = false;
            // The expected windows, in order: the options dialog filled with a server containing
            // '/', then the error box, whose text is kept before it is closed, then the options
            // dialog still open, which is cancelled.
            Dialogs.run(() => click(module, "Options"),
                Dialogs.configure("user", "secret", "bad/host", "1"),
                box => { refusal = Dialogs.message(box); box.Close(); },
                form => { stayedOpen = form is OptionsWidget; Dialogs.click(form, "Cancel"); });

            Assert.Contains("not valid", refusal);
            Assert.True(stayedOpen);
            // A refused OK followed by Cancel must write nothing; Registry.GetValue returns the
            // null default when the value is missing.
            Assert.Null(Registry.GetValue(root, "server_url", null));
        }

        [Fact]
        public void TheSendDialogTakesTheNumberFromAContactMenuCaption()
        {
            // A captioned recipient such as "Business: 0123" and a bare number must both preset
            // the same number.
            Assert.Equal("0123", Dialogs.box(new SendWidget2("Business: 0123"), 0).Text);
            Assert.Equal("0123", Dialogs.box(new SendWidget2("0123"), 0).Text);
        }

        [Fact]
        public void AboutShowsTheVersion()
        {
            var module = load();
            string text = null;
            Dialogs.run(() => click(module, "About"), about =>
            {
                text = string.Join("\n", about.Controls.OfType<Label>().Select(l => l.Text));
                Dialogs.click(about, "OK");
            });
            // The expected text uses the version of the assembly that holds AddinModule, as read
            // by the test.
            Assert.Contains("Version " + typeof(AddinModule).Assembly.GetName().Version, text);
        }

        [Fact]
        public void RegisterWritesTheOutlookKeyAndUnregisterRemovesIt()
        {
            const string key = "HKEY_CURRENT_USER\\Software\\Microsoft\\Office\\Outlook\\Addins\\MessageSender.AddinModule";
            // Registering must write LoadBehavior 3 under the ProgId key; once unregistering has
            // deleted that key, GetValue gives null.
            AddinModule.AddinRegister(typeof(AddinModule));
            Assert.Equal(3, Registry.GetValue(key, "LoadBehavior", null));
            AddinModule.AddinUnregister(typeof(AddinModule));
            Assert.Null(Registry.GetValue(key, "LoadBehavior", null));
        }
    }
}
