/*
 * Keeps the gateway settings in static fields and stores them under the
 * HKEY_CURRENT_USER\Software\MessageSender key. load reads login, password and server name through
 * the same setters used elsewhere, so each must be non-empty and the server name must pass its
 * character check. The port is optional and keeps its current value when absent. valid is cleared
 * when load or save starts and set again only when it completes, and MessageSender.send checks it
 * before sending. The bar-visibility flag is read and written on its own and does not change
 * valid.
 */
using System;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MessageSender.src
{
    class OptionsManager
    {

        static string root = "HKEY_CURRENT_USER\\Software\\MessageSender";
        static string login = "";
        static string password = "";
        static string serverUrl = "";
        public static string serverPort = "1";
        /// <summary>
        /// True only after a load or save has run to the end.
        /// </summary>
        static bool valid = false;

        private OptionsManager()
        { }

        // Завантаження опцій програми з реєстру
        public static bool load()
        {
            valid = false;

            try
            {
                // GetValue returns null when the key is missing and "" when only the value is
                // missing; the setter rejects both. A non-string value makes the cast throw, which
                // is caught below. Setters assign as they go, so a failure on a later value leaves
                // the earlier fields already updated.
                string val = (string) Registry.GetValue(root, "login", "");                
                if (!OptionsManager.setLogin(val)) return false;

                val = (string) Registry.GetValue(root, "password", "");
                if (!OptionsManager.setPassword(val)) return false;
                    
                val = (String) Registry.GetValue(root, "server_url", "");
                if (!OptionsManager.setServerURL(val)) return false;

                val = (String)Registry.GetValue(root, "server_port", "");
                // A missing or empty port leaves serverPort unchanged, "1" on a first load.
                if(val != null && val != "") serverPort = val;               
            }
            catch (Exception) 
            { return false; }            
            valid = true;
            return true;
        }

        public static bool getBarVisibility()
        {
            try
            {
                // setBarVisibility stores the bool as its ToString text, so only the exact string
                // "False" hides the bar. A missing value, any other text or a read error all give
                // true.
                string val = (string)Registry.GetValue(root, "bar_visible", "true");
                if (val == "False")
                    return false;
            }
            catch (Exception) {}
            return true;
        }

        public static void setBarVisibility(bool visible)
        {
            // No try block here, so registry errors reach the caller.
            Registry.SetValue(root, "bar_visible", visible);
        }

        // Збереження опцій до реєстру
        public static bool save() {
            // The fields are written as they stand and are not checked again here.
            valid = false;
            try
            {
                Registry.SetValue(root, "login", login);
                Registry.SetValue(root, "password", password);
                Registry.SetValue(root, "server_url", serverUrl);
                Registry.SetValue(root, "server_port", serverPort);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
            valid = true;
            return true;
        }

        /// <summary>
        /// null and "" are rejected and leave the previous value in place; the same rule applies to
        /// setPassword.
        /// </summary>
        public static bool setLogin(string value) {
            if (value == null) return false;
            if (value.Equals("")) return false;
            login = value;
            return true;
        }

        public static bool setPassword(string value) {
            if (value == null) return false;
            if (value.Equals("")) return false;
            password = value;
            return true;
        }

        public static bool setServerURL(string value) {
            if (value == null) return false;
            if (value.Equals("")) return false;

            // Перевірка на те, щоб цей домен було введено вірно. Наприклад, щоб уникнути crossbrowsing
            // та інших атак
            if (!Regex.IsMatch(value, "^[0-9\\.a-zA-Z-]+$")) {
                return false; 
            }
            serverUrl = value;
            return true;
        }

        public static string getLogin() {
            return login;
        }

        public static string getPassword() {
            return password;
        }

        public static string getServerURL() {
            return serverUrl;
        }

        public static bool isValid() {
            return valid;
        }

        public static string getServerPort()
        {
            return serverPort;
        }

    }
}
