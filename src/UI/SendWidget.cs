/*
 * Builds a modal send dialog whose number box starts with the recipient string passed in and whose
 * multi-line box holds the message. Send hands both texts to MessageSender.send and closes the
 * dialog with OK only when that call returns true; Cancel closes it through its own DialogResult.
 */
using System;
using System.Windows.Forms;

namespace MessageSender.src.UI
{
    // The send dialog: a number preset with the recipient and a message, sent by MessageSender
    class SendWidget : Form
    {
        TextBox tbNumber;
        TextBox tbMessage;

        public SendWidget(string recipient)
        {
            Text = "Send SMS";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(320, 200);

            Controls.Add(new Label { Text = "Number:", Left = 10, Top = 13, Width = 70 });
            tbNumber = new TextBox { Text = recipient, Left = 80, Top = 10, Width = 230 };
            Controls.Add(new Label { Text = "Message:", Left = 10, Top = 43, Width = 70 });
            tbMessage = new TextBox { Multiline = true, Left = 80, Top = 40, Width = 230, Height = 115 };
            Button btnSend = new Button { Text = "Send", Left = 150, Top = 165 };
            btnSend.Click += new EventHandler(btnSend_Click);
            Button btnCancel = new Button { Text = "Cancel", Left = 235, Top = 165, DialogResult = DialogResult.Cancel };
            // The array order gives the focus order number, message, Send, Cancel, so the number
            // box receives focus first.
            Controls.AddRange(new Control[] { tbNumber, tbMessage, btnSend, btnCancel });
            CancelButton = btnCancel;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // On failure send has already told the user why, so the dialog stays open
            if (src.MessageSender.send(tbNumber.Text, tbMessage.Text))
                DialogResult = DialogResult.OK;
        }
    }
}
