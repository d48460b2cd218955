using System.Resources;
using System.Windows.Forms;

namespace MessageSender.src.UI
{
    // Shows an error message from Alert.resx in the current UI culture
    class Alert
    {
        static ResourceManager messages = new ResourceManager(typeof(Alert));

        private Alert()
        { }

        public static void showError(string key)
        {
            MessageBox.Show(messages.GetString(key), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
