// Stand-in for the Add-in Express framework (AddinExpress.MSO), which loads an add-in module into
// Office: only the types and members the add-in uses. Each control adds itself to the container it
// is built with; where the framework would raise an event from Outlook, a public method raises it,
// for a host to call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace AddinExpress.MSO
{
    public delegate void ADXEvents_EventHandler(object sender, EventArgs e);
    public delegate void ADXClick_EventHandler(object sender);
    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);
    public delegate void ADXRibbonPropertyChanging_EventHandler(object sender, ADXRibbonPropertyChangingEventArgs e);
    public delegate void ADXOlExplorer_EventHandler(object sender, object explorer);
    public delegate void ADXOlContextMenu_EventHandler(object sender, object commandBar, object target);

    public enum ADXOfficeHostApp { ohaOutlook = 1 }

    [Flags]
    public enum ADXRibbons { rbNone = 0, rbOutlook = 1, rbWord = 2, rbExcel = 4, rbPowerPoint = 8, rbSkypeForBusiness = 16 }

    public enum ADXRibbonXControlSize { rbxcsLarge = 1 }

    public enum ADXRibbonXBoxStyle { rbxbsVertical = 1 }

    [Flags]
    public enum ADXOlExplorerItemTypes { oitNone = 0, oitContactItem = 1, oitMemo = 2 }

    [Flags]
    public enum ADXOlInspectorItemTypes
    {
        oiitActivity = 1, oiitAppointmentAndMeeting = 2, oiitContactItem = 4, oiitDistributionList = 8,
        oiitDocumentItem = 16, oiitJournal = 32, oiitMail = 64, oiitNews = 128
    }

    public enum ADXMsoComboStyle { msoComboLabel = 1 }

    public interface IRibbonControl { }

    public class ADXRibbonPropertyChangingEventArgs : EventArgs { }

    public class ADXAddinModule : Component
    {
        const string addinsKey = "Software\\Microsoft\\Office\\Outlook\\Addins\\";

        public static ADXAddinModule CurrentInstance { get; private set; }
        public object HostApplication { get; private set; }
        public int HostMajorVersion { get; private set; }
        public ADXOfficeHostApp SupportedApps { get; set; }

        public event ADXEvents_EventHandler AddinInitialize;
        public event ADXEvents_EventHandler AddinStartupComplete;

        public virtual IContainer GetContainer()
        {
            return null;
        }

        public virtual void UninstallControls() { }

        /// <summary>What the framework does when the host loads the add-in.</summary>
        public void Load(object hostApplication, int hostMajorVersion)
        {
            HostApplication = hostApplication;
            HostMajorVersion = hostMajorVersion;
            CurrentInstance = this;
            // Here the two start-up events are raised back to back, whereas an Office host raises
            // AddinStartupComplete only once it has finished starting.
            if (AddinInitialize != null) AddinInitialize(this, EventArgs.Empty);
            if (AddinStartupComplete != null) AddinStartupComplete(this, EventArgs.Empty);
        }

        public static void ADXRegister(Type t)
        {
            Registry.SetValue("HKEY_CURRENT_USER\\" + addinsKey + Marshal.GenerateProgIdForType(t), "LoadBehavior", 3);
            Registry.SetValue("HKEY_CURRENT_USER\\" + addinsKey + Marshal.GenerateProgIdForType(t), "FriendlyName", t.Assembly.GetName().Name);
        }

        public static void ADXUnregister(Type t)
        {
            Registry.CurrentUser.DeleteSubKeyTree(addinsKey + Marshal.GenerateProgIdForType(t), false);
        }
    }

    public class ADXOutlookAppEvents : Component
    {
        public ADXOutlookAppEvents(IContainer container) { container.Add(this); }

        public event ADXOlExplorer_EventHandler ExplorerFolderSwitch;
        public event EventHandler CommandBarsUpdate;
        /// <summary>
        /// No method here raises ItemContextMenuDisplay, so a handler for it never runs; the
        /// framework raises it when Outlook shows an item's context menu.
        /// </summary>
        public event ADXOlContextMenu_EventHandler ItemContextMenuDisplay;

        public void RaiseExplorerFolderSwitch(object explorer)
        {
            if (ExplorerFolderSwitch != null) ExplorerFolderSwitch(this, explorer);
        }

        public void RaiseCommandBarsUpdate()
        {
            if (CommandBarsUpdate != null) CommandBarsUpdate(this, EventArgs.Empty);
        }
    }

    public class ADXCommandBar : Component
    {
        public ADXCommandBar(IContainer container) { container.Add(this); }

        public string CommandBarTag { get; set; }
        public List<ADXCommandBarControl> Controls { get; } = new List<ADXCommandBarControl>();
        public bool Temporary { get; set; }
        public int UpdateCounter { get; set; }
        public bool UseForRibbon { get; set; }
        /// <summary>
        /// Here Visible is only a stored flag, whereas in the framework setting it shows or hides
        /// the command bar in Outlook.
        /// </summary>
        public bool Visible { get; set; } = true;
    }

    public class ADXOlExplorerMainMenu : ADXCommandBar
    {
        public ADXOlExplorerMainMenu(IContainer container) : base(container) { }
    }

    public class ADXOlExplorerCommandBar : ADXCommandBar
    {
        public ADXOlExplorerCommandBar(IContainer container) : base(container) { }

        public ADXOlExplorerItemTypes ItemTypes { get; set; }
    }

    public class ADXContextMenu : ADXCommandBar
    {
        public ADXContextMenu(IContainer container) : base(container) { }

        public ADXOfficeHostApp SupportedApp { get; set; }
        public ADXOfficeHostApp SupportedApps { get; set; }
    }

    public class ADXCommandBarControl : Component
    {
        public ADXCommandBarControl(IContainer container) { container.Add(this); }

        public string Caption { get; set; }
        public string ControlTag { get; set; }
        public Color ImageTransparentColor { get; set; }
        public bool Temporary { get; set; }
        public int UpdateCounter { get; set; }
        public bool Visible { get; set; } = true;
        public int Width { get; set; }
        public ADXOlExplorerItemTypes OlExplorerItemTypes { get; set; }
        public ADXOlInspectorItemTypes OlInspectorItemTypes { get; set; }
    }

    public class ADXCommandBarPopup : ADXCommandBarControl
    {
        public ADXCommandBarPopup(IContainer container) : base(container) { }

        public int BeforeID { get; set; }
        public List<ADXCommandBarControl> Controls { get; } = new List<ADXCommandBarControl>();
    }

    public class ADXCommandBarButton : ADXCommandBarControl
    {
        public ADXCommandBarButton(IContainer container) : base(container) { }

        public event ADXClick_EventHandler Click;

        public void RaiseClick()
        {
            if (Click != null) Click(this);
        }
    }

    public class ADXCommandBarEdit : ADXCommandBarControl
    {
        public ADXCommandBarEdit(IContainer container) : base(container) { }

        public ADXMsoComboStyle Style { get; set; }
        public string Text { get; set; } = "";
    }

    public class ADXRibbonControl : Component
    {
        public ADXRibbonControl(IContainer container) { container.Add(this); }

        public string Id { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public Color ImageTransparentColor { get; set; }
        public ADXRibbons Ribbons { get; set; }
    }

    public class ADXRibbonContainer : ADXRibbonControl
    {
        public ADXRibbonContainer(IContainer container) : base(container) { }

        public List<ADXRibbonControl> Controls { get; } = new List<ADXRibbonControl>();
    }

    public class ADXRibbonTab : ADXRibbonContainer
    {
        public ADXRibbonTab(IContainer container) : base(container) { }
    }

    public class ADXRibbonGroup : ADXRibbonContainer
    {
        public ADXRibbonGroup(IContainer container) : base(container) { }
    }

    public class ADXRibbonBox : ADXRibbonContainer
    {
        public ADXRibbonBox(IContainer container) : base(container) { }

        public ADXRibbonXBoxStyle BoxStyle { get; set; }
    }

    public class ADXRibbonMenu : ADXRibbonContainer
    {
        public ADXRibbonMenu(IContainer container) : base(container) { }

        /// <summary>
        /// This stub never raises PropertyChanging; the framework raises it before a ribbon
        /// property value is handed to Office.
        /// </summary>
        public event ADXRibbonPropertyChanging_EventHandler PropertyChanging;
    }

    public class ADXRibbonContextMenu : ADXRibbonContainer
    {
        public ADXRibbonContextMenu(IContainer container) : base(container) { }

        public List<string> ContextMenuNames { get; } = new List<string>();
    }

    public class ADXRibbonButton : ADXRibbonControl, IRibbonControl
    {
        public ADXRibbonButton(IContainer container) : base(container) { }

        public ADXRibbonXControlSize Size { get; set; }
        public event ADXRibbonOnAction_EventHandler OnClick;

        public void RaiseOnClick()
        {
            // Here pressed is always false, whereas the framework passes the pressed state of a
            // toggle button.
            if (OnClick != null) OnClick(this, this, false);
        }
    }

    public class ADXRibbonLabel : ADXRibbonControl
    {
        public ADXRibbonLabel(IContainer container) : base(container) { }
    }

    public class ADXRibbonEditBox : ADXRibbonControl
    {
        public ADXRibbonEditBox(IContainer container) : base(container) { }

        public bool ShowCaption { get; set; } = true;
        public string Text { get; set; } = "";
    }
}
