using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Drives modal dialogs from a WinForms Timer, which ticks inside their modal loops
    static class Dialogs
    {
        // Runs open; each dialog that comes on top meanwhile is handed to the next step, through
        // BeginInvoke so that a step may open another dialog. A dialog left over, one that stays
        // on top for two seconds after its step, or a step that throws, closes its dialog and fails.
        public static void run(Action open, params Action<Form>[] steps)
        {
            var left = new Queue<Action<Form>>(steps);
            var before = Application.OpenForms.Cast<Form>().ToList();
            Form last = null;
            int waited = 0;
            bool unexpected = false;
            Exception failed = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var forms = Application.OpenForms;
                Form top = forms.Count == 0 ? null : forms[forms.Count - 1];
                if (top == null || before.Contains(top) || !top.IsHandleCreated) return;
                if (top == last)
                {
                    if (++waited == 40) { unexpected = true; top.Close(); }
                    return;
                }
                last = top;
                waited = 0;
                if (left.Count == 0) { unexpected = true; top.Close(); return; }
                var step = left.Dequeue();
                top.BeginInvoke(new Action(() =>
                {
                    try { step(top); }
                    catch (Exception error) { failed = error; top.Close(); }
                }));
            };
            timer.Start();
            try { open(); }
            finally { timer.Dispose(); }
            if (failed != null) throw failed;
            Assert.False(unexpected, "a dialog opened or stayed open that the test did not expect");
            Assert.Empty(left);
        }

        // The text a MessageBox shows (Mono keeps it in msgbox_text)
        public static string message(Form box)
        {
            return (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
        }

        public static TextBox box(Form form, int index)
        {
            return form.Controls.OfType<TextBox>().ElementAt(index);
        }

        public static void click(Control parent, string caption)
        {
            all(parent).OfType<Button>().First(b => b.Text == caption).PerformClick();
        }

        public static IEnumerable<Control> all(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(all(c)));
        }

        // Fills the configuration dialog and presses OK
        public static Action<Form> configure(string login, string password, string server, string port)
        {
            return f =>
            {
                box(f, 0).Text = login;
                box(f, 1).Text = password;
                box(f, 2).Text = server;
                box(f, 3).Text = port;
                click(f, "OK");
            };
        }

        public static void clearRegistry()
        {
            Registry.CurrentUser.DeleteSubKeyTree("Software\\MessageSender", false);
        }
    }
}
