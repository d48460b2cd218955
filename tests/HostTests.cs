/*
 * Drives the host window end to end. Each test starts with no saved settings, shows a Host built
 * around a new AddinModule, and works its toolbar, ribbon, main menu and Toolbar check box. It
 * then checks what a local Gateway received or what the registry holds. Dialogs.run answers each
 * modal box in the order it appears, so each test lists its steps in the order the code opens
 * dialogs.
 */
using System.Linq;
using System.Windows.Forms;
using MessageSender;
using MessageSender.src.UI;
using Microsoft.Win32;
using OutlookHost;
using SmsGateway;
using Xunit;

namespace Tests
{
    public class HostTests
    {
        /// <summary>
        /// Clearing the saved settings before each test stops one test's configuration or
        /// bar_visible value from leaking into the next, because xUnit builds a new instance for
        /// each test.
        /// </summary>
        public HostTests()
        {
            Dialogs.clearRegistry();
        }

        static Host start()
        {
            var host = new Host(new AddinModule());
            host.Show();
            return host;
        }

        /// <summary>
        /// Single throws if the host holds no check box captioned Toolbar, or more than one.
        /// </summary>
        static CheckBox toolbarShown(Host host)
        {
            return Dialogs.all(host).OfType<CheckBox>().Single(c => c.Text == "Toolbar");
        }

        [Theory]
        [InlineData("toolbar")]
        [InlineData("ribbon")]
        public void NumberAndMessageBoxesSendAndClear(string bar)
        {
            var gateway = new Gateway("user", "secret");
            gateway.start();
            SendTests.configure("secret");
            var host = start();
            try
            {
                // Checked before the panel is looked up. Find with true searches nested controls
                // by Name, and Single expects exactly one match.
                toolbarShown(host).Checked = true;
                var panel = host.Controls.Find(bar, true).Single();
                var boxes = Dialogs.all(panel).OfType<TextBox>().ToList();
                boxes[0].Text = "0123";
                boxes[1].Text = "from the " + bar;
                // Sending shows one message box, which the single step closes. The gateway must
                // then hold exactly one request made of the number, the port 1 saved by configure,
                // and the message text.
                Dialogs.run(() => Dialogs.click(panel, "Send"), box => box.Close());
                Assert.Equal(new[] { "0123", "1", "from the " + bar }, gateway.received.Single());

                Dialogs.click(panel, "Clear");
                Assert.Equal("", boxes[0].Text);
                Assert.Equal("", boxes[1].Text);
            }
            finally { host.Close(); gateway.stop(); }
        }

        [Fact]
        public void MainMenuSendWithoutSettingsOpensTheConfiguration()
        {
            var host = start();
            // With the registry cleared nothing is configured, so Send first shows a message box
            // and then the configuration dialog; the two steps follow that order.
            var send = ((ToolStripMenuItem)host.MainMenuStrip.Items[0]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Send");
            string shown = null;
            Form opened = null;
            Dialogs.run(() => send.PerformClick(),
                box => { shown = Dialogs.message(box); box.Close(); },
                form => { opened = form; Dialogs.click(form, "Cancel"); });
            host.Close();
            Assert.Equal("Please run Configuration first!", shown);
            Assert.IsType<OptionsWidget>(opened);
        }

        [Fact]
        public void TheToolbarStaysAsTheUserLeftIt()
        {
            const string root = "HKEY_CURRENT_USER\\Software\\MessageSender";
            var host = start();
            var shown = toolbarShown(host);
            var toolbar = host.Controls.Find("toolbar", true).Single();
            Assert.True(toolbar.Visible);

            // Unchecking writes bar_visible at once, but the toolbar hides only after Switch
            // folder is clicked.
            shown.Checked = false;
            Assert.Equal("False", Registry.GetValue(root, "bar_visible", null));
            Dialogs.click(host, "Switch folder");
            Assert.False(toolbar.Visible);

            shown.Checked = true;
            Assert.Equal("True", Registry.GetValue(root, "bar_visible", null));
            Dialogs.click(host, "Switch folder");
            Assert.True(toolbar.Visible);
            host.Close();
        }
    }
}
