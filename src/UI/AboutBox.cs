/*
 * Builds a fixed-size, centred about dialog with three stacked labels and one OK button; the
 * middle label shows the version of the assembly that holds this class.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace MessageSender.src.UI
{
    // The about dialog: the add-in's name, version and purpose
    class AboutBox : Form
    {
        public AboutBox()
        {
            Text = "About MessageSender";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(380, 120);

            Controls.Add(new Label { Text = "MessageSender", Left = 10, Top = 10, Width = 360 });
            Controls.Add(new Label { Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version, Left = 10, Top = 35, Width = 360 });
            Controls.Add(new Label { Text = "Sends SMS messages from Outlook through an SMS gateway.", Left = 10, Top = 60, Width = 360 });
            Button btnOk = new Button { Text = "OK", Left = 295, Top = 88, DialogResult = DialogResult.OK };
            Controls.Add(btnOk);
            // OK is both the accept and the cancel button, so Enter and Esc close the dialog just
            // as a click does, each returning DialogResult.OK.
            AcceptButton = CancelButton = btnOk;
        }
    }
}
