/*
 * Sends messages through a local Gateway that expects login user and password secret, using
 * settings written by configure. Each test checks both what the gateway received and the message
 * box shown afterwards. configure is shared with HostTests, and its port 1 comes back as the
 * second field of each received request.
 */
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
            // Port 1 is the value the tests expect back as the second field of a received request.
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
                // The first step gets the send dialog, and clicking Send inside it opens the
                // answer box, which run hands to the second step.
                Dialogs.run(() => Dialogs.click(host, "Send dialog"),
                    form =>
                    {
                        dialog = form;
                        // Trace: the spaces, brackets, plus and dashes of +380 (44) 123-45-67 are
                        // dropped, so it arrives as 380441234567. The Cyrillic text, ampersand,
                        // colon and plus in the message must arrive unchanged.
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
            // refused expects exactly one message box from send, a false result, and the reason
            // text inside that box. wasSent starts true, so the assert passes only when send
            // actually returns false.
            Action<string, string, string> refused = (number, message, why) =>
            {
                bool wasSent = true;
                Dialogs.run(() => wasSent = MessageSender.src.MessageSender.send(number, message), read);
                Assert.False(wasSent);
                Assert.Contains(why, shown);
            };
            try
            {
                // Loading after the registry was cleared leaves no settings, so send first reports
                // not valid and then opens the configuration dialog, which is cancelled.
                OptionsManager.load();
                bool sent = true;
                Form opened = null;
                Dialogs.run(() => sent = MessageSender.src.MessageSender.send("0123", "hi"),
                    read, form => { opened = form; Dialogs.click(form, "Cancel"); });
                Assert.False(sent);
                Assert.Contains("not valid", shown);
                Assert.IsType<OptionsWidget>(opened);

                configure("secret");
                refused("01 23 abc", "hi", "wrong format");
                refused("0123", "", "empty");
                // A wrong password makes the gateway answer 401. Stopping the gateway makes the
                // next connection be refused.
                configure("wrong");
                refused("0123", "hi", "401");
                configure("secret");
                gateway.stop();
                refused("0123", "hi", "refused");
                // None of the refused sends, including the one answered 401, may appear in
                // received.
                Assert.Empty(gateway.received);
            }
            finally { gateway.stop(); }
        }
    }
}
