/*
 * Sends one SMS by making an HTTP GET request to a gateway whose login, password, server name and
 * port come from OptionsManager. The static send first requires that OptionsManager loaded or
 * saved its settings successfully; otherwise it opens the options dialog and gives up. It then
 * checks the phone format and that the text is not empty, strips the phone to digits, builds the
 * request URL and shows the server's reply or the error in a message box. It returns true only
 * when a response body arrives.
 */
using System;
using System.Text;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MessageSender.src.UI;

namespace MessageSender.src
{
    class MessageSender
    {

        private const string GET_PARAM_SMS_TO = "smsto";
        private const string GET_PARAM_SMS_TEXT = "text";
        private const string POST_PARAM_LOGIN = "login";
        private const string POST_PARAM_PASSWORD = "password"; 

        public MessageSender()
        {}

        public static bool send(string phone, string text)
        {
            // isValid reflects only the last OptionsManager.load or save; the dialog is modal and
            // false is still returned afterwards, so the caller has to try the send again.
            if (!OptionsManager.isValid()) {
                Alert.showError("msg_invalid_opt");
                OptionsWidget ow = new OptionsWidget();
                ow.ShowDialog();
                ow.Dispose();
                return false;
            }

            string login = OptionsManager.getLogin();
            string password = OptionsManager.getPassword();
            string server = OptionsManager.getServerURL();
            string port = OptionsManager.getServerPort();

            // перевіряємо формат телефонного номера
            string test = "^\\+?(\\d[\\d-. ]+)?(\\([\\d-. ]+\\))?[\\d-. ]+\\d$";            
            // For example, "+38 044 123 45 67" matches here and is reduced to "380441234567" by
            // the Replace below.
            if (!Regex.IsMatch(phone, test)) {
                Alert.showError("msg_wrong_format");
                return false;
            }

            if (text.Length <= 0) {
                Alert.showError("msg_empty_message");
                return false;
            }

            // Намагаємося видалити всі не-цифри для повідомлення
            phone = Regex.Replace(phone, "[^\\d]", "");

            string url = "http://"+server
                + "/app/api/beroFix.php?cmd=smssend"
                + "&data=num="+phone+":port="+port+":msg="+Uri.EscapeDataString(text);

            byte[] response = null;            

            // Any exception from DownloadData, including a WebException for a failed connection or
            // an HTTP error status, is shown and turned into false.
            try
            {                
                using (WebClient wc = new WebClient())
                {
                    wc.UseDefaultCredentials = true;
                    wc.Credentials = new NetworkCredential(login, password);
                    response = wc.DownloadData(url);
                }
            }
            catch (Exception erc)
            {
                MessageBox.Show(erc.Message, "Connection error");
                return false;
            }

            if (response == null)
            {
                MessageBox.Show("Response is empty!", "Error");
                return false;
            }            

            string received = Encoding.UTF8.GetString(response);
            // The body is not inspected, so any reply the server returns counts as success.
            MessageBox.Show(received, "success");
            return true;            
        }
    }
}
