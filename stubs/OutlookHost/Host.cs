// Stand-in for Outlook with the Add-in Express framework: it loads AddinModule as the framework
// does (host version 16) and shows one window with the module's main menu, explorer toolbar and
// ribbon tab, found through the module's container. A button raises its control's click; a text
// box carries its text to its control before a click and shows the control's text after it.
// "Toolbar" shows or hides the toolbar as a user does in Outlook, "Switch folder" switches folders.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using MessageSender;

namespace OutlookHost
{
    public class Host : Form
    {
        readonly ADXOlExplorerCommandBar toolbar;
        readonly ADXOutlookAppEvents events;
        readonly FlowLayoutPanel toolbarPanel = panel("toolbar", FlowDirection.LeftToRight);
        readonly CheckBox toolbarShown = new CheckBox { Text = "Toolbar", AutoSize = true };
        readonly List<Action> toControls = new List<Action>(), fromControls = new List<Action>();

        public Host(AddinModule module)
        {
            // The UI language given to the add-in is this process's current UI culture, and the
            // host version is fixed at 16, unlike Outlook, which reports its own language and
            // version.
            module.Load(new OutlookApplication(CultureInfo.CurrentUICulture.LCID), 16);
            var components = module.GetContainer().Components.Cast<IComponent>().ToList();
            toolbar = components.OfType<ADXOlExplorerCommandBar>().Single();
            events = components.OfType<ADXOutlookAppEvents>().Single();
            Text = "Outlook";
            Width = 960;
            Height = 450;

            var menu = new MenuStrip();
            foreach (ADXCommandBarPopup popup in components.OfType<ADXOlExplorerMainMenu>().Single().Controls)
            {
                var item = new ToolStripMenuItem(popup.Caption);
                foreach (ADXCommandBarButton button in popup.Controls)
                    item.DropDownItems.Add(button.Caption, null, (s, e) => click(button.RaiseClick));
                menu.Items.Add(item);
            }

            foreach (ADXCommandBarControl control in toolbar.Controls)
            {
                var edit = control as ADXCommandBarEdit;
                if (edit != null)
                {
                    toolbarPanel.Controls.Add(label(edit.Caption));
                    toolbarPanel.Controls.Add(textBox(edit.Width, () => edit.Text, text => edit.Text = text));
                }
                else
                    toolbarPanel.Controls.Add(button(control.Caption, ((ADXCommandBarButton)control).RaiseClick));
            }

            var tab = components.OfType<ADXRibbonTab>().Single();
            var ribbon = panel("ribbon", FlowDirection.LeftToRight);
            foreach (ADXRibbonGroup group in tab.Controls)
            {
                var groupPanel = panel(group.Caption, FlowDirection.LeftToRight);
                groupPanel.Top = 18;
                addRibbonControls(groupPanel, group.Controls);
                var box = new GroupBox { Text = group.Caption, AutoSize = true };
                box.Controls.Add(groupPanel);
                ribbon.Controls.Add(box);
            }

            var switchFolder = new Button { Text = "Switch folder", AutoSize = true };
            // The folder switch is raised with a null explorer, whereas Outlook passes the
            // explorer whose folder changed.
            switchFolder.Click += (s, e) => { events.RaiseExplorerFolderSwitch(null); showToolbar(); };
            toolbarShown.CheckedChanged += (s, e) =>
            {
                if (toolbar.Visible == toolbarShown.Checked) return;
                toolbar.Visible = toolbarShown.Checked;
                events.RaiseCommandBarsUpdate();
                showToolbar();
            };
            var page = panel("page", FlowDirection.TopDown);
            page.Dock = DockStyle.Fill;
            page.Controls.Add(panel("view", FlowDirection.LeftToRight, toolbarShown, switchFolder));
            page.Controls.Add(toolbarPanel);
            page.Controls.Add(label(tab.Caption));
            page.Controls.Add(ribbon);
            Controls.Add(page);
            Controls.Add(menu);
            MainMenuStrip = menu;
            showToolbar();
        }

        void addRibbonControls(FlowLayoutPanel to, List<ADXRibbonControl> controls)
        {
            foreach (ADXRibbonControl control in controls)
            {
                if (control is ADXRibbonBox)
                {
                    var box = panel(control.Id, FlowDirection.TopDown);
                    addRibbonControls(box, ((ADXRibbonBox)control).Controls);
                    to.Controls.Add(box);
                }
                else if (control is ADXRibbonEditBox)
                {
                    var edit = (ADXRibbonEditBox)control;
                    to.Controls.Add(textBox(200, () => edit.Text, text => edit.Text = text));
                }
                else if (control is ADXRibbonButton)
                    to.Controls.Add(button(control.Caption, ((ADXRibbonButton)control).RaiseOnClick));
                else
                    to.Controls.Add(label(control.Caption));
            }
        }

        void click(Action raise)
        {
            toControls.ForEach(a => a());
            raise();
            fromControls.ForEach(a => a());
        }

        void showToolbar()
        {
            toolbarPanel.Visible = toolbarShown.Checked = toolbar.Visible;
        }

        static FlowLayoutPanel panel(string name, FlowDirection direction, params Control[] controls)
        {
            var panel = new FlowLayoutPanel { Name = name, FlowDirection = direction, AutoSize = true, WrapContents = false };
            panel.Controls.AddRange(controls);
            return panel;
        }

        static Label label(string text)
        {
            return new Label { Text = text, AutoSize = true, Margin = new Padding(3, 8, 3, 3) };
        }

        Button button(string caption, Action raise)
        {
            var button = new Button { Text = caption, AutoSize = true };
            button.Click += (s, e) => click(raise);
            return button;
        }

        TextBox textBox(int width, Func<string> get, Action<string> set)
        {
            var box = new TextBox { Width = width };
            toControls.Add(() => set(box.Text));
            fromControls.Add(() => box.Text = get());
            return box;
        }

        [STAThread]
        static void Main()
        {
            Application.Run(new Host(new AddinModule()));
        }
    }
}
