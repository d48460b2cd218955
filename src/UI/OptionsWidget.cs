/*
 * Builds the configuration dialog from the values OptionsManager holds when it opens, with one
 * labelled text box per setting and the password box masked. On OK, the login, password and server
 * go through OptionsManager's setters, and a false result from any of them shows an error and
 * keeps the dialog open. The port is assigned without a check, and only after all three setters
 * succeed is save called and the dialog closed.
 */
using System;
using System.Windows.Forms;

namespace MessageSender.src.UI
{
    // The configuration dialog: login, password, server and port, kept by OptionsManager
    class OptionsWidget : Form
    {
        TextBox tbLogin;
        TextBox tbPassword;
        TextBox tbServer;
        TextBox tbPort;

        public OptionsWidget()
        {
            Text = "Configuration";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(300, 170);

            tbLogin = addField("Login:", OptionsManager.getLogin(), 10);
            tbPassword = addField("Password:", OptionsManager.getPassword(), 40);
            tbPassword.UseSystemPasswordChar = true;
            tbServer = addField("Server:", OptionsManager.getServerURL(), 70);
            tbPort = addField("Port:", OptionsManager.getServerPort(), 100);

            Button btnOk = new Button { Text = "OK", Left = 130, Top = 135 };
            btnOk.Click += new EventHandler(btnOk_Click);
            Button btnCancel = new Button { Text = "Cancel", Left = 215, Top = 135, DialogResult = DialogResult.Cancel };
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// The label sits 3 pixels below the box's top so its text lines up with the box's text;
        /// the fields are placed 30 pixels apart, at tops 10, 40, 70 and 100.
        /// </summary>
        TextBox addField(string label, string value, int top)
        {
            Controls.Add(new Label { Text = label, Left = 10, Top = top + 3, Width = 80 });
            TextBox box = new TextBox { Text = value, Left = 90, Top = top, Width = 200 };
            Controls.Add(box);
            return box;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The setters run in this order and || stops at the first that returns false, so for
            // that click the later setters are not called.
            if (!OptionsManager.setLogin(tbLogin.Text) || !OptionsManager.setPassword(tbPassword.Text)
                || !OptionsManager.setServerURL(tbServer.Text))
            {
                Alert.showError("msg_invalid_opt");
                return;
            }
            OptionsManager.serverPort = tbPort.Text;
            OptionsManager.save();
            // OK has no DialogResult of its own, so the dialog closes only here; a refusal above
            // leaves it open for another try.
            DialogResult = DialogResult.OK;
        }
    }
}
