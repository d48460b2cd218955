/*
 * Adds an Outlook add-in that sends a message to a phone number from four places: a main-menu
 * popup, an explorer toolbar, a custom ribbon tab, and item context menus for contacts. Most
 * actions check OptionsManager first, then open a dialog (OptionsWidget, SendWidget2, AboutBox) or
 * call MessageSender.send with the number and text typed into the toolbar or ribbon edit boxes. On
 * startup, OptionsManager and App are initialised with the Outlook application. The handlers then
 * keep the explorer toolbar's visibility and the saved setting in step. The context-menu handlers
 * read the first selected contact and show one "to" button for each non-empty phone number, with
 * the number in the button caption.
 */
namespace MessageSender
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using AddinExpress.MSO;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Globalization;
    using Outlook = Microsoft.Office.Interop.Outlook;
    using Office = Microsoft.Office.Core;
    using MessageSender.src;
    using MessageSender.src.UI;
    using System.Drawing;

    /// <summary>
    ///   Add-in Express Add-in Module
    /// </summary>
    [GuidAttribute("0F6D734E-BB5E-4890-81AA-D4CD9ABBDDAC"), ProgId("MessageSender.AddinModule")]
    public class AddinModule : AddinExpress.MSO.ADXAddinModule
    {
        /// <summary>
        /// Ribbon and command-bar controls created and wired in InitializeComponent. The three _to_
        /// buttons exist twice, once in a command-bar popup and once in a ribbon menu, and the
        /// context-menu handlers set both copies to the same caption and visibility.
        /// </summary>
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButton_openDialog;
        private AddinExpress.MSO.ADXOutlookAppEvents adxOutlookEvents;
        private AddinExpress.MSO.ADXCommandBarPopup adxCommandBarPopup1;
        private AddinExpress.MSO.ADXCommandBarButton adxCommandBarButton_to_1;
        private AddinExpress.MSO.ADXCommandBarButton adxCommandBarButton_to_2;
        private AddinExpress.MSO.ADXCommandBarButton adxCommandBarButton_to_3;
        private AddinExpress.MSO.ADXRibbonMenu adxRibbonMenu1;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButton_to_1;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButton_to_2;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButton_to_3;
        private AddinExpress.MSO.ADXOlExplorerMainMenu explorerMainMenu;
        private AddinExpress.MSO.ADXCommandBarPopup mainMenuPopup;
        private AddinExpress.MSO.ADXCommandBarButton btnSend;
        private AddinExpress.MSO.ADXCommandBarButton btnOptions;
        private AddinExpress.MSO.ADXCommandBarButton btnAbout;
        private AddinExpress.MSO.ADXContextMenu contextMenu;
        private AddinExpress.MSO.ADXRibbonContextMenu ribbonContextMenu;
        private AddinExpress.MSO.ADXRibbonTab adxRibbonTab1;
        private AddinExpress.MSO.ADXRibbonGroup adxRibbonGroup2;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButton_editConf;

        private AddinExpress.MSO.ADXRibbonGroup adxRibbonGroup3;
        private AddinExpress.MSO.ADXRibbonBox adxRibbonBox2;
        private AddinExpress.MSO.ADXRibbonLabel adxRibbonLabel1;
        private AddinExpress.MSO.ADXRibbonLabel adxRibbonLabel2;
        private AddinExpress.MSO.ADXRibbonBox adxRibbonBox3;
        /// <summary>
        /// Its Visible state is copied to the saved options in adxOutlookEvents_CommandBarsUpdate
        /// and read back from them at startup and on each folder switch.
        /// </summary>
        public AddinExpress.MSO.ADXOlExplorerCommandBar adxOlExplorerCommandBar1;
        private AddinExpress.MSO.ADXCommandBarButton adxCommandBarButton_clearInputs;
        private AddinExpress.MSO.ADXCommandBarEdit adxCommandBarEdit_number;
        private AddinExpress.MSO.ADXCommandBarEdit adxCommandBarEdit_message;
        private AddinExpress.MSO.ADXCommandBarButton adxCommandBarButton_send;
        private AddinExpress.MSO.ADXRibbonEditBox adxRibbonEditBox_number;
        private AddinExpress.MSO.ADXRibbonEditBox adxRibbonEditBox_message;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButton_send;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButton_clear;

        /// <summary>
        /// Owns every control built in InitializeComponent; each one is constructed with this
        /// container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public AddinModule()
        {
            // Runs before InitializeComponent, so the dialogs this add-in opens later use themed
            // Windows controls.
            System.Windows.Forms.Application.EnableVisualStyles();
            InitializeComponent();
        }

        #region Add-in Express automatic code
      
        // Required by Add-in Express - do not modify
        // the methods within this region
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
            this.explorerMainMenu = new AddinExpress.MSO.ADXOlExplorerMainMenu(this.components);
            this.mainMenuPopup = new AddinExpress.MSO.ADXCommandBarPopup(this.components);
            this.btnSend = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.btnOptions = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.btnAbout = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.contextMenu = new AddinExpress.MSO.ADXContextMenu(this.components);
            this.adxCommandBarPopup1 = new AddinExpress.MSO.ADXCommandBarPopup(this.components);
            this.adxCommandBarButton_to_1 = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxCommandBarButton_to_2 = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxCommandBarButton_to_3 = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.ribbonContextMenu = new AddinExpress.MSO.ADXRibbonContextMenu(this.components);
            this.adxRibbonMenu1 = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxRibbonButton_to_1 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButton_to_2 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButton_to_3 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonTab1 = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroup2 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRibbonButton_editConf = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonButton_openDialog = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonGroup3 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRibbonButton_clear = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonBox2 = new AddinExpress.MSO.ADXRibbonBox(this.components);
            this.adxRibbonLabel1 = new AddinExpress.MSO.ADXRibbonLabel(this.components);
            this.adxRibbonLabel2 = new AddinExpress.MSO.ADXRibbonLabel(this.components);
            this.adxRibbonBox3 = new AddinExpress.MSO.ADXRibbonBox(this.components);
            this.adxRibbonEditBox_number = new AddinExpress.MSO.ADXRibbonEditBox(this.components);
            this.adxRibbonEditBox_message = new AddinExpress.MSO.ADXRibbonEditBox(this.components);
            this.adxRibbonButton_send = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxOlExplorerCommandBar1 = new AddinExpress.MSO.ADXOlExplorerCommandBar(this.components);
            this.adxCommandBarButton_clearInputs = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxCommandBarEdit_number = new AddinExpress.MSO.ADXCommandBarEdit(this.components);
            this.adxCommandBarEdit_message = new AddinExpress.MSO.ADXCommandBarEdit(this.components);
            this.adxCommandBarButton_send = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxOutlookEvents = new AddinExpress.MSO.ADXOutlookAppEvents(this.components);
            // 
            // explorerMainMenu
            // 
            resources.ApplyResources(this.explorerMainMenu, "explorerMainMenu");
            this.explorerMainMenu.CommandBarTag = "4af6e919-a642-493a-9af9-011f9721ce9b";
            this.explorerMainMenu.Controls.Add(this.mainMenuPopup);
            this.explorerMainMenu.Temporary = true;
            this.explorerMainMenu.UpdateCounter = 5;
            this.explorerMainMenu.UseForRibbon = true;
            // 
            // mainMenuPopup
            // 
            this.mainMenuPopup.BeforeID = ((int)(30010));
            resources.ApplyResources(this.mainMenuPopup, "mainMenuPopup");
            this.mainMenuPopup.Controls.Add(this.btnSend);
            this.mainMenuPopup.Controls.Add(this.btnOptions);
            this.mainMenuPopup.Controls.Add(this.btnAbout);
            this.mainMenuPopup.ControlTag = "642d079f-4d5e-4076-9ddd-d1bbcab4bd32";
            this.mainMenuPopup.Temporary = true;
            this.mainMenuPopup.UpdateCounter = 5;
            // 
            // btnSend
            // 
            resources.ApplyResources(this.btnSend, "btnSend");
            this.btnSend.ControlTag = "9098fef8-8b9d-4c69-af97-691d2296a05a";
            this.btnSend.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnSend.Temporary = true;
            this.btnSend.UpdateCounter = 6;
            this.btnSend.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.btnSend_Click);
            // 
            // btnOptions
            // 
            resources.ApplyResources(this.btnOptions, "btnOptions");
            this.btnOptions.ControlTag = "9b6933b4-816f-465c-83ca-f2143b575d43";
            this.btnOptions.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnOptions.Temporary = true;
            this.btnOptions.UpdateCounter = 11;
            this.btnOptions.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.btnOptions_Click);
            // 
            // btnAbout
            // 
            resources.ApplyResources(this.btnAbout, "btnAbout");
            this.btnAbout.ControlTag = "3a91f142-3040-41a5-9708-077940ef3dc9";
            this.btnAbout.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnAbout.Temporary = true;
            this.btnAbout.UpdateCounter = 4;
            this.btnAbout.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.btnAbout_Click);
            // 
            // contextMenu
            // 
            resources.ApplyResources(this.contextMenu, "contextMenu");
            this.contextMenu.CommandBarTag = "ee038803-6318-45c4-bfcb-91684bc5294e";
            this.contextMenu.Controls.Add(this.adxCommandBarPopup1);
            this.contextMenu.SupportedApp = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
            this.contextMenu.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
            this.contextMenu.Temporary = true;
            this.contextMenu.UpdateCounter = 12;
            // 
            // adxCommandBarPopup1
            // 
            resources.ApplyResources(this.adxCommandBarPopup1, "adxCommandBarPopup1");
            this.adxCommandBarPopup1.Controls.Add(this.adxCommandBarButton_to_1);
            this.adxCommandBarPopup1.Controls.Add(this.adxCommandBarButton_to_2);
            this.adxCommandBarPopup1.Controls.Add(this.adxCommandBarButton_to_3);
            this.adxCommandBarPopup1.ControlTag = "11cc47b0-7dd2-4405-8862-38e220ee83a2";
            this.adxCommandBarPopup1.Temporary = true;
            this.adxCommandBarPopup1.UpdateCounter = 1;
            // 
            // adxCommandBarButton_to_1
            // 
            resources.ApplyResources(this.adxCommandBarButton_to_1, "adxCommandBarButton_to_1");
            this.adxCommandBarButton_to_1.ControlTag = "ee7b6c97-6302-43f8-b6b8-351fae21fbbc";
            this.adxCommandBarButton_to_1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxCommandBarButton_to_1.Temporary = true;
            this.adxCommandBarButton_to_1.UpdateCounter = 4;
            this.adxCommandBarButton_to_1.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCommandBarButton_to_1_Click);
            // 
            // adxCommandBarButton_to_2
            // 
            resources.ApplyResources(this.adxCommandBarButton_to_2, "adxCommandBarButton_to_2");
            this.adxCommandBarButton_to_2.ControlTag = "52af28df-91cf-427c-91b2-1c6ed49f1e6f";
            this.adxCommandBarButton_to_2.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxCommandBarButton_to_2.Temporary = true;
            this.adxCommandBarButton_to_2.UpdateCounter = 4;
            this.adxCommandBarButton_to_2.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCommandBarButton_to_2_Click);
            // 
            // adxCommandBarButton_to_3
            // 
            resources.ApplyResources(this.adxCommandBarButton_to_3, "adxCommandBarButton_to_3");
            this.adxCommandBarButton_to_3.ControlTag = "56259a97-b336-49b0-81ea-190b04b74871";
            this.adxCommandBarButton_to_3.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxCommandBarButton_to_3.Temporary = true;
            this.adxCommandBarButton_to_3.UpdateCounter = 4;
            this.adxCommandBarButton_to_3.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCommandBarButton_to_3_Click);
            // 
            // ribbonContextMenu
            // 
            this.ribbonContextMenu.ContextMenuNames.AddRange(new string[] {
            "Outlook.Explorer.ContextMenuContactItem"});
            this.ribbonContextMenu.Controls.Add(this.adxRibbonMenu1);
            this.ribbonContextMenu.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.rbOutlook)));
            // 
            // adxRibbonMenu1
            // 
            resources.ApplyResources(this.adxRibbonMenu1, "adxRibbonMenu1");
            this.adxRibbonMenu1.Controls.Add(this.adxRibbonButton_to_1);
            this.adxRibbonMenu1.Controls.Add(this.adxRibbonButton_to_2);
            this.adxRibbonMenu1.Controls.Add(this.adxRibbonButton_to_3);
            this.adxRibbonMenu1.Id = "adxRibbonMenu_8e746b5a00d34aa6bdaed75112e03ade";
            this.adxRibbonMenu1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonMenu1.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.rbOutlook)));
            this.adxRibbonMenu1.PropertyChanging += new AddinExpress.MSO.ADXRibbonPropertyChanging_EventHandler(this.adxRibbonMenu1_PropertyChanging);
            // 
            // adxRibbonButton_to_1
            // 
            resources.ApplyResources(this.adxRibbonButton_to_1, "adxRibbonButton_to_1");
            this.adxRibbonButton_to_1.Id = "adxRibbonButton_8d23df1c66694c2f9a7f2f1b11a1b713";
            this.adxRibbonButton_to_1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButton_to_1.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.rbOutlook)));
            this.adxRibbonButton_to_1.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButton_to_1_OnClick);
            // 
            // adxRibbonButton_to_2
            // 
            resources.ApplyResources(this.adxRibbonButton_to_2, "adxRibbonButton_to_2");
            this.adxRibbonButton_to_2.Id = "adxRibbonButton_d7974c6d52c14cff932283949dbf0936";
            this.adxRibbonButton_to_2.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButton_to_2.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.rbOutlook)));
            this.adxRibbonButton_to_2.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButton_to_2_OnClick);
            // 
            // adxRibbonButton_to_3
            // 
            resources.ApplyResources(this.adxRibbonButton_to_3, "adxRibbonButton_to_3");
            this.adxRibbonButton_to_3.Id = "adxRibbonButton_a41f4a38ae1b42519e147338f431e70d";
            this.adxRibbonButton_to_3.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButton_to_3.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.rbOutlook)));
            this.adxRibbonButton_to_3.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButton_to_3_OnClick);
            // 
            // adxRibbonTab1
            // 
            resources.ApplyResources(this.adxRibbonTab1, "adxRibbonTab1");
            this.adxRibbonTab1.Controls.Add(this.adxRibbonGroup2);
            this.adxRibbonTab1.Controls.Add(this.adxRibbonGroup3);
            this.adxRibbonTab1.Id = "adxRibbonTab_7a538425e6a44be6b21ad306d3944182";
            this.adxRibbonTab1.Ribbons = ((AddinExpress.MSO.ADXRibbons)((((((AddinExpress.MSO.ADXRibbons.rbOutlook | AddinExpress.MSO.ADXRibbons.rbWord)
                        | AddinExpress.MSO.ADXRibbons.rbExcel)
                        | AddinExpress.MSO.ADXRibbons.rbPowerPoint)
                        | AddinExpress.MSO.ADXRibbons.rbSkypeForBusiness)
                        | AddinExpress.MSO.ADXRibbons.rbNone)));
            // 
            // adxRibbonGroup2
            // 
            resources.ApplyResources(this.adxRibbonGroup2, "adxRibbonGroup2");
            this.adxRibbonGroup2.Controls.Add(this.adxRibbonButton_editConf);
            this.adxRibbonGroup2.Controls.Add(this.adxRibbonButton_openDialog);
            this.adxRibbonGroup2.Id = "adxRibbonGroup_c40a14104adf40669e03f8e766887738";
            this.adxRibbonGroup2.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup2.Ribbons = ((AddinExpress.MSO.ADXRibbons)((((((AddinExpress.MSO.ADXRibbons.rbOutlook | AddinExpress.MSO.ADXRibbons.rbWord)
                        | AddinExpress.MSO.ADXRibbons.rbExcel)
                        | AddinExpress.MSO.ADXRibbons.rbPowerPoint)
                        | AddinExpress.MSO.ADXRibbons.rbSkypeForBusiness)
                        | AddinExpress.MSO.ADXRibbons.rbNone)));
            // 
            // adxRibbonButton_editConf
            // 
            resources.ApplyResources(this.adxRibbonButton_editConf, "adxRibbonButton_editConf");
            this.adxRibbonButton_editConf.Id = "adxRibbonButton_798d292ae3464cc8aef8a3ca57277a1f";
            this.adxRibbonButton_editConf.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButton_editConf.Ribbons = ((AddinExpress.MSO.ADXRibbons)((((((AddinExpress.MSO.ADXRibbons.rbOutlook | AddinExpress.MSO.ADXRibbons.rbWord)
                        | AddinExpress.MSO.ADXRibbons.rbExcel)
                        | AddinExpress.MSO.ADXRibbons.rbPowerPoint)
                        | AddinExpress.MSO.ADXRibbons.rbSkypeForBusiness)
                        | AddinExpress.MSO.ADXRibbons.rbNone)));
            this.adxRibbonButton_editConf.Size = AddinExpress.MSO.ADXRibbonXControlSize.rbxcsLarge;
            this.adxRibbonButton_editConf.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButton_editConf_OnClick);
            // 
            // adxRibbonButton_openDialog
            // 
            resources.ApplyResources(this.adxRibbonButton_openDialog, "adxRibbonButton_openDialog");
            this.adxRibbonButton_openDialog.Id = "adxRibbonButton_38015804ae5c401cb8690a71495480c5";
            this.adxRibbonButton_openDialog.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButton_openDialog.Ribbons = ((AddinExpress.MSO.ADXRibbons)((((((AddinExpress.MSO.ADXRibbons.rbOutlook | AddinExpress.MSO.ADXRibbons.rbWord)
                        | AddinExpress.MSO.ADXRibbons.rbExcel)
                        | AddinExpress.MSO.ADXRibbons.rbPowerPoint)
                        | AddinExpress.MSO.ADXRibbons.rbSkypeForBusiness)
                        | AddinExpress.MSO.ADXRibbons.rbNone)));
            this.adxRibbonButton_openDialog.Size = AddinExpress.MSO.ADXRibbonXControlSize.rbxcsLarge;
            this.adxRibbonButton_openDialog.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButton_openDialog_OnClick);
            // 
            // adxRibbonGroup3
            // 
            resources.ApplyResources(this.adxRibbonGroup3, "adxRibbonGroup3");
            this.adxRibbonGroup3.Controls.Add(this.adxRibbonButton_clear);
            this.adxRibbonGroup3.Controls.Add(this.adxRibbonBox2);
            this.adxRibbonGroup3.Controls.Add(this.adxRibbonBox3);
            this.adxRibbonGroup3.Id = "adxRibbonGroup_c35922b0a5be46c8bc4cb8f52a6ea7fc";
            this.adxRibbonGroup3.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup3.Ribbons = ((AddinExpress.MSO.ADXRibbons)((((((AddinExpress.MSO.ADXRibbons.rbOutlook | AddinExpress.MSO.ADXRibbons.rbWord)
                        | AddinExpress.MSO.ADXRibbons.rbExcel)
                        | AddinExpress.MSO.ADXRibbons.rbPowerPoint)
                        | AddinExpress.MSO.ADXRibbons.rbSkypeForBusiness)
                        | AddinExpress.MSO.ADXRibbons.rbNone)));
            // 
            // adxRibbonButton_clear
            // 
            resources.ApplyResources(this.adxRibbonButton_clear, "adxRibbonButton_clear");
            this.adxRibbonButton_clear.Id = "adxRibbonButton_14e20d1e93bd4d7ea821e858bed76c2d";
            this.adxRibbonButton_clear.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButton_clear.Ribbons = ((AddinExpress.MSO.ADXRibbons)((((((AddinExpress.MSO.ADXRibbons.rbOutlook | AddinExpress.MSO.ADXRibbons.rbWord)
                        | AddinExpress.MSO.ADXRibbons.rbExcel)
                        | AddinExpress.MSO.ADXRibbons.rbPowerPoint)
                        | AddinExpress.MSO.ADXRibbons.rbSkypeForBusiness)
                        | AddinExpress.MSO.ADXRibbons.rbNone)));
            this.adxRibbonButton_clear.Size = AddinExpress.MSO.ADXRibbonXControlSize.rbxcsLarge;
            this.adxRibbonButton_clear.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButton_clear_OnClick);
            // 
            // adxRibbonBox2
            // 
            this.adxRibbonBox2.BoxStyle = AddinExpress.MSO.ADXRibbonXBoxStyle.rbxbsVertical;
            this.adxRibbonBox2.Controls.Add(this.adxRibbonLabel1);
            this.adxRibbonBox2.Controls.Add(this.adxRibbonLabel2);
            this.adxRibbonBox2.Id = "adxRibbonBox_834f9f026f7a4a36878df655ab223ae1";
            this.adxRibbonBox2.Ribbons = ((AddinExpress.MSO.ADXRibbons)((((((AddinExpress.MSO.ADXRibbons.rbOutlook | AddinExpress.MSO.ADXRibbons.rbWord)
                        | AddinExpress.MSO.ADXRibbons.rbExcel)
                        | AddinExpress.MSO.ADXRibbons.rbPowerPoint)
                        | AddinExpress.MSO.ADXRibbons.rbSkypeForBusiness)
                        | AddinExpress.MSO.ADXRibbons.rbNone)));
            // 
            // adxRibbonLabel1
            // 
            resources.ApplyResources(this.adxRibbonLabel1, "adxRibbonLabel1");
            this.adxRibbonLabel1.Id = "adxRibbonLabel_8fd6634db37b49f49208c9215be10787";
            this.adxRibbonLabel1.Ribbons = ((AddinExpress.MSO.ADXRibbons)((((((AddinExpress.MSO.ADXRibbons.rbOutlook | AddinExpress.MSO.ADXRibbons.rbWord)
                        | AddinExpress.MSO.ADXRibbons.rbExcel)
                        | AddinExpress.MSO.ADXRibbons.rbPowerPoint)
                        | AddinExpress.MSO.ADXRibbons.rbSkypeForBusiness)
                        | AddinExpress.MSO.ADXRibbons.rbNone)));
            // 
            // adxRibbonLabel2
            // 
            resources.ApplyResources(this.adxRibbonLabel2, "adxRibbonLabel2");
            this.adxRibbonLabel2.Id = "adxRibbonLabel_29b7b4f10270460f863d8bb213561e7d";
            this.adxRibbonLabel2.Ribbons = ((AddinExpress.MSO.ADXRibbons)((((((AddinExpress.MSO.ADXRibbons.rbOutlook | AddinExpress.MSO.ADXRibbons.rbWord)
                        | AddinExpress.MSO.ADXRibbons.rbExcel)
                        | AddinExpress.MSO.ADXRibbons.rbPowerPoint)
                        | AddinExpress.MSO.ADXRibbons.rbSkypeForBusiness)
                        | AddinExpress.MSO.ADXRibbons.rbNone)));
            // 
            // adxRibbonBox3
            // 
            this.adxRibbonBox3.BoxStyle = AddinExpress.MSO.ADXRibbonXBoxStyle.rbxbsVertical;
            this.adxRibbonBox3.Controls.Add(this.adxRibbonEditBox_number);
            this.adxRibbonBox3.Controls.Add(this.adxRibbonEditBox_message);
            this.adxRibbonBox3.Controls.Add(this.adxRibbonButton_send);
            this.adxRibbonBox3.Id = "adxRibbonBox_b8fc259ecff94f4783df84e15233ffbe";
            this.adxRibbonBox3.Ribbons = ((AddinExpress.MSO.ADXRibbons)((((((AddinExpress.MSO.ADXRibbons.rbOutlook | AddinExpress.MSO.ADXRibbons.rbWord)
                        | AddinExpress.MSO.ADXRibbons.rbExcel)
                        | AddinExpress.MSO.ADXRibbons.rbPowerPoint)
                        | AddinExpress.MSO.ADXRibbons.rbSkypeForBusiness)
                        | AddinExpress.MSO.ADXRibbons.rbNone)));
            // 
            // adxRibbonEditBox_number
            // 
            this.adxRibbonEditBox_number.Id = "adxRibbonEditBox_dbd7b363aa8a4afdba9b826877c2e8df";
            this.adxRibbonEditBox_number.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonEditBox_number.Ribbons = ((AddinExpress.MSO.ADXRibbons)((((((AddinExpress.MSO.ADXRibbons.rbOutlook | AddinExpress.MSO.ADXRibbons.rbWord)
                        | AddinExpress.MSO.ADXRibbons.rbExcel)
                        | AddinExpress.MSO.ADXRibbons.rbPowerPoint)
                        | AddinExpress.MSO.ADXRibbons.rbSkypeForBusiness)
                        | AddinExpress.MSO.ADXRibbons.rbNone)));
            this.adxRibbonEditBox_number.ShowCaption = false;
            resources.ApplyResources(this.adxRibbonEditBox_number, "adxRibbonEditBox_number");
            // 
            // adxRibbonEditBox_message
            // 
            this.adxRibbonEditBox_message.Id = "adxRibbonEditBox_5f8c32c70fe6475085b5e48054eddc66";
            this.adxRibbonEditBox_message.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonEditBox_message.Ribbons = ((AddinExpress.MSO.ADXRibbons)((((((AddinExpress.MSO.ADXRibbons.rbOutlook | AddinExpress.MSO.ADXRibbons.rbWord)
                        | AddinExpress.MSO.ADXRibbons.rbExcel)
                        | AddinExpress.MSO.ADXRibbons.rbPowerPoint)
                        | AddinExpress.MSO.ADXRibbons.rbSkypeForBusiness)
                        | AddinExpress.MSO.ADXRibbons.rbNone)));
            this.adxRibbonEditBox_message.ShowCaption = false;
            resources.ApplyResources(this.adxRibbonEditBox_message, "adxRibbonEditBox_message");
            // 
            // adxRibbonButton_send
            // 
            resources.ApplyResources(this.adxRibbonButton_send, "adxRibbonButton_send");
            this.adxRibbonButton_send.Id = "adxRibbonButton_f605b03aa47a491cb3c1f83cecd09c48";
            this.adxRibbonButton_send.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButton_send.Ribbons = ((AddinExpress.MSO.ADXRibbons)((((((AddinExpress.MSO.ADXRibbons.rbOutlook | AddinExpress.MSO.ADXRibbons.rbWord)
                        | AddinExpress.MSO.ADXRibbons.rbExcel)
                        | AddinExpress.MSO.ADXRibbons.rbPowerPoint)
                        | AddinExpress.MSO.ADXRibbons.rbSkypeForBusiness)
                        | AddinExpress.MSO.ADXRibbons.rbNone)));
            this.adxRibbonButton_send.Size = AddinExpress.MSO.ADXRibbonXControlSize.rbxcsLarge;
            this.adxRibbonButton_send.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButton_send_OnClick);
            // 
            // adxOlExplorerCommandBar1
            // 
            resources.ApplyResources(this.adxOlExplorerCommandBar1, "adxOlExplorerCommandBar1");
            this.adxOlExplorerCommandBar1.CommandBarTag = "4512eb8c-525d-4c59-a3fe-5c8657f5b506";
            this.adxOlExplorerCommandBar1.Controls.Add(this.adxCommandBarButton_clearInputs);
            this.adxOlExplorerCommandBar1.Controls.Add(this.adxCommandBarEdit_number);
            this.adxOlExplorerCommandBar1.Controls.Add(this.adxCommandBarEdit_message);
            this.adxOlExplorerCommandBar1.Controls.Add(this.adxCommandBarButton_send);
            this.adxOlExplorerCommandBar1.ItemTypes = ((AddinExpress.MSO.ADXOlExplorerItemTypes)(((AddinExpress.MSO.ADXOlExplorerItemTypes.oitContactItem | AddinExpress.MSO.ADXOlExplorerItemTypes.oitMemo)
                        | AddinExpress.MSO.ADXOlExplorerItemTypes.oitNone)));
            this.adxOlExplorerCommandBar1.Temporary = true;
            this.adxOlExplorerCommandBar1.UpdateCounter = 22;
            // 
            // adxCommandBarButton_clearInputs
            // 
            resources.ApplyResources(this.adxCommandBarButton_clearInputs, "adxCommandBarButton_clearInputs");
            this.adxCommandBarButton_clearInputs.ControlTag = "8c966ea4-4033-4ac8-8221-c099892f3c6d";
            this.adxCommandBarButton_clearInputs.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxCommandBarButton_clearInputs.OlExplorerItemTypes = ((AddinExpress.MSO.ADXOlExplorerItemTypes)(((AddinExpress.MSO.ADXOlExplorerItemTypes.oitContactItem | AddinExpress.MSO.ADXOlExplorerItemTypes.oitMemo)
                        | AddinExpress.MSO.ADXOlExplorerItemTypes.oitNone)));
            this.adxCommandBarButton_clearInputs.OlInspectorItemTypes = ((AddinExpress.MSO.ADXOlInspectorItemTypes)((((((((AddinExpress.MSO.ADXOlInspectorItemTypes.oiitActivity | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitAppointmentAndMeeting)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitContactItem)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitDistributionList)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitDocumentItem)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitJournal)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitMail)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitNews)));
            this.adxCommandBarButton_clearInputs.Temporary = true;
            this.adxCommandBarButton_clearInputs.UpdateCounter = 11;
            this.adxCommandBarButton_clearInputs.Width = 80;
            this.adxCommandBarButton_clearInputs.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCommandBarButton_clearInputs_Click);
            // 
            // adxCommandBarEdit_number
            // 
            resources.ApplyResources(this.adxCommandBarEdit_number, "adxCommandBarEdit_number");
            this.adxCommandBarEdit_number.ControlTag = "4e30340f-ba4c-4d9a-96d1-3cf0a281822c";
            this.adxCommandBarEdit_number.OlExplorerItemTypes = ((AddinExpress.MSO.ADXOlExplorerItemTypes)(((AddinExpress.MSO.ADXOlExplorerItemTypes.oitContactItem | AddinExpress.MSO.ADXOlExplorerItemTypes.oitMemo)
                        | AddinExpress.MSO.ADXOlExplorerItemTypes.oitNone)));
            this.adxCommandBarEdit_number.OlInspectorItemTypes = ((AddinExpress.MSO.ADXOlInspectorItemTypes)((((((((AddinExpress.MSO.ADXOlInspectorItemTypes.oiitActivity | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitAppointmentAndMeeting)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitContactItem)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitDistributionList)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitDocumentItem)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitJournal)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitMail)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitNews)));
            this.adxCommandBarEdit_number.Style = AddinExpress.MSO.ADXMsoComboStyle.msoComboLabel;
            this.adxCommandBarEdit_number.Temporary = true;
            this.adxCommandBarEdit_number.UpdateCounter = 9;
            this.adxCommandBarEdit_number.Width = 200;
            // 
            // adxCommandBarEdit_message
            // 
            resources.ApplyResources(this.adxCommandBarEdit_message, "adxCommandBarEdit_message");
            this.adxCommandBarEdit_message.ControlTag = "873f7ff3-690f-4c64-adb3-97f548725ae8";
            this.adxCommandBarEdit_message.OlExplorerItemTypes = ((AddinExpress.MSO.ADXOlExplorerItemTypes)(((AddinExpress.MSO.ADXOlExplorerItemTypes.oitContactItem | AddinExpress.MSO.ADXOlExplorerItemTypes.oitMemo)
                        | AddinExpress.MSO.ADXOlExplorerItemTypes.oitNone)));
            this.adxCommandBarEdit_message.OlInspectorItemTypes = ((AddinExpress.MSO.ADXOlInspectorItemTypes)((((((((AddinExpress.MSO.ADXOlInspectorItemTypes.oiitActivity | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitAppointmentAndMeeting)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitContactItem)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitDistributionList)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitDocumentItem)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitJournal)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitMail)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitNews)));
            this.adxCommandBarEdit_message.Style = AddinExpress.MSO.ADXMsoComboStyle.msoComboLabel;
            this.adxCommandBarEdit_message.Temporary = true;
            this.adxCommandBarEdit_message.UpdateCounter = 11;
            this.adxCommandBarEdit_message.Width = 400;
            // 
            // adxCommandBarButton_send
            // 
            resources.ApplyResources(this.adxCommandBarButton_send, "adxCommandBarButton_send");
            this.adxCommandBarButton_send.ControlTag = "b3e7f969-ebec-4224-950c-ea16c44af8d4";
            this.adxCommandBarButton_send.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxCommandBarButton_send.OlExplorerItemTypes = ((AddinExpress.MSO.ADXOlExplorerItemTypes)(((AddinExpress.MSO.ADXOlExplorerItemTypes.oitContactItem | AddinExpress.MSO.ADXOlExplorerItemTypes.oitMemo)
                        | AddinExpress.MSO.ADXOlExplorerItemTypes.oitNone)));
            this.adxCommandBarButton_send.OlInspectorItemTypes = ((AddinExpress.MSO.ADXOlInspectorItemTypes)((((((((AddinExpress.MSO.ADXOlInspectorItemTypes.oiitActivity | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitAppointmentAndMeeting)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitContactItem)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitDistributionList)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitDocumentItem)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitJournal)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitMail)
                        | AddinExpress.MSO.ADXOlInspectorItemTypes.oiitNews)));
            this.adxCommandBarButton_send.Temporary = true;
            this.adxCommandBarButton_send.UpdateCounter = 9;
            this.adxCommandBarButton_send.Width = 80;
            this.adxCommandBarButton_send.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCommandBarButton_send_Click);
            // 
            // adxOutlookEvents
            // 
            this.adxOutlookEvents.ExplorerFolderSwitch += new AddinExpress.MSO.ADXOlExplorer_EventHandler(this.adxOutlookEvents_ExplorerFolderSwitch);
            this.adxOutlookEvents.CommandBarsUpdate += new System.EventHandler(this.adxOutlookEvents_CommandBarsUpdate);
            this.adxOutlookEvents.ItemContextMenuDisplay += new AddinExpress.MSO.ADXOlContextMenu_EventHandler(this.adxOutlookEvents_ItemContextMenuDisplay);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
            this.AddinInitialize += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinInitialize);
            this.AddinStartupComplete += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinStartupComplete);
        }

        /// <summary>
        /// Returns the same container each time and creates one only if it is still null, so
        /// callers never get null back.
        /// </summary>
        public override System.ComponentModel.IContainer GetContainer()
        {
            if (components == null)
            {
                components = new System.ComponentModel.Container();
            }
            return components;
        }

        [System.Runtime.InteropServices.ComRegisterFunctionAttribute()]
        public static void AddinRegister(Type t) {
			// Called by COM registration of the assembly; it hands the add-in type to Add-in
			// Express to register it with Office.
			AddinExpress.MSO.ADXAddinModule.ADXRegister(t);
		}
		
		[System.Runtime.InteropServices.ComUnregisterFunctionAttribute()]
		public static void AddinUnregister(Type t) {
			// The counterpart of AddinRegister, run when the assembly is unregistered from COM.
			AddinExpress.MSO.ADXAddinModule.ADXUnregister(t);
		}
		
		public override void UninstallControls()
		{
			base.UninstallControls();
		}

		#endregion 
		
		#region Add-in Express automatic code

		// Required by Add-in Express - do not modify
		// the methods within this region

		public static AddinModule CurrentInstance
		{
			// The 'as' cast gives null when the current Add-in Express module is not an
			// AddinModule, so callers must handle null.
			get {
                return (AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule);
			}
		}
		
		public Outlook._Application OutlookApp
		{
			// Null when the host is not Outlook; the module's SupportedApps is set to Outlook
			// only.
			get {
				return (this.HostApplication as Outlook._Application);
			}
		}

        #endregion

        /// <summary>
        /// Sets the UI culture from Outlook's own UI language before App.init and
        /// OptionsManager.load, so anything they load by culture follows Outlook's language. The
        /// explorer toolbar then starts with its saved visibility, which is applied again on each
        /// folder switch.
        /// </summary>
        private void AddinModule_AddinStartupComplete(object sender, System.EventArgs e)
        {
            // LanguageID returns a numeric locale ID, which CultureInfo(int) turns into a culture;
            // an ID the framework does not know throws CultureNotFoundException here, before
            // App.init runs.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(this.OutlookApp.LanguageSettings.get_LanguageID(Office.MsoAppLanguageID.msoLanguageIDUI));
            App.init(OutlookApp, this);
            OptionsManager.load();

            // Toolbar visibility comes from the saved setting and is not derived from the host.
            this.adxOlExplorerCommandBar1.Visible = OptionsManager.getBarVisibility();
        }

        private void btnSend_Click(object sender)
        {
            // Sending is blocked until the options are valid; the user sees the configuration
            // dialog instead of the send dialog.
            if (!OptionsManager.isValid())
            {
                System.Windows.Forms.MessageBox.Show("Please run Configuration first!");
                OptionsWidget configDialog = new OptionsWidget();
                configDialog.ShowDialog();
                configDialog.Dispose();
            }
            else
            {
                // An empty string is passed where the per-number buttons pass their caption, so
                // the dialog opens without a preset recipient text.
                SendWidget2 sendWidget = new SendWidget2("");
                sendWidget.ShowDialog();
                sendWidget.Dispose();
                sendWidget = null;
            }
        }

        private void btnOptions_Click(object sender)
        {
            OptionsWidget configDialog = new OptionsWidget();
            configDialog.ShowDialog();
            configDialog.Dispose();
            configDialog = null;
        }

        private void btnAbout_Click(object sender)
        {
            AboutBox about = new AboutBox();
            about.ShowDialog();
            about.Dispose();
            about = null;
        }


        /// <summary>
        /// Opens the older SendWidget for the first selected item if it is a contact, passing the
        /// contact's LastNameAndFirstName. If reading Selection throws, currSelection stays null
        /// and only the explorer is released; each message box marks which step failed.
        /// </summary>
        private void cmBtnSend_Click(object sender)
        {
            Outlook.Explorer currExplorer = this.OutlookApp.ActiveExplorer();
            Outlook.Selection currSelection = null;
            try
            {
                currSelection = currExplorer.Selection;
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("error1");
            }

            if (currSelection != null)
            {
                if (currSelection.Count > 0)
                {
                    object item;
                    item = currSelection.Item(1);
                    try
                    {
                        if (item is Outlook.ContactItem)
                        {
                            Outlook.ContactItem contactItem = item as Outlook.ContactItem;
                            SendWidget sendWidget = new SendWidget(contactItem.LastNameAndFirstName);
                            sendWidget.ShowDialog();
                            sendWidget.Dispose();
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("error3");
                        }
                    }
                    catch (Exception)
                    {
                        System.Windows.Forms.MessageBox.Show("error2");
                    }
                    // Releases the COM objects in the reverse order of acquisition: item, then
                    // selection, then explorer.
                    Marshal.ReleaseComObject(item);
                }
                Marshal.ReleaseComObject(currSelection);
            }
            Marshal.ReleaseComObject(currExplorer);
        }

        private void cmrBtnSend_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            // The ribbon-style signature just forwards to the command-bar handler, ignoring
            // control and pressed.
            this.cmBtnSend_Click(null);
        }


        private void adxCommandBarButton_send_Click(object sender)
        {
            // The edit-box texts go to MessageSender.send as typed; no check on OptionsManager or
            // on empty input is made here.
            src.MessageSender.send(this.adxCommandBarEdit_number.Text, adxCommandBarEdit_message.Text);
        }

        private void adxCommandBarButton_clearInputs_Click(object sender)
        {
            // The chained assignment clears both boxes with a single empty string.
            this.adxCommandBarEdit_number.Text = this.adxCommandBarEdit_message.Text = "";
        }

        private void adxRibbonButton_editConf_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            src.UI.OptionsWidget dlg = new src.UI.OptionsWidget();
            dlg.ShowDialog();
            dlg.Dispose();
        }



        private void adxRibbonButton_clear_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            // Same clearing as the toolbar button, for the ribbon edit boxes.
            this.adxRibbonEditBox_message.Text = this.adxRibbonEditBox_number.Text = "";
        }

        private void adxRibbonButton_send_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            src.MessageSender.send(this.adxRibbonEditBox_number.Text, this.adxRibbonEditBox_message.Text);
        }




        private void AddinModule_AddinInitialize(object sender, System.EventArgs e)
        {
            // On hosts whose major version is above 12, the explorer toolbar and main menu are not
            // used for the ribbon. There, the custom ribbon tab and ribbon context menu give the
            // same commands.
            if (HostMajorVersion > 12)
            {
                this.adxOlExplorerCommandBar1.UseForRibbon = false;
                this.explorerMainMenu.UseForRibbon = false;
            }
            
        }

        private void adxRibbonButton_openDialog_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            // Same gate as btnSend_Click, but the message is looked up through Alert by the key
            // "msg_invalid_opt" rather than shown as a literal.
            if (!OptionsManager.isValid())
            {
                Alert.showError("msg_invalid_opt");
                OptionsWidget configDialog = new OptionsWidget();
                configDialog.ShowDialog();
                configDialog.Dispose();
            }
            else
            {
                SendWidget2 sendWidget = new SendWidget2("");
                sendWidget.ShowDialog();
                sendWidget.Dispose();
                sendWidget = null;
            }
        }

        /// <summary>
        /// Runs before Outlook shows an item context menu and sets up the three "to" buttons from
        /// the first selected contact. Each phone field that is non-null and non-empty makes its
        /// button visible with a prefixed caption, and an empty field hides its button. Example:
        /// business "555-0100", home and mobile empty gives only button 1, captioned "Business:
        /// 555-0100".
        /// </summary>
        private void adxOutlookEvents_ItemContextMenuDisplay(object sender, object commandBar, object target)
        {
            Outlook.Explorer currExplorer = this.OutlookApp.ActiveExplorer();
            Outlook.Selection currSelection = null;
            try
            {
                currSelection = currExplorer.Selection;
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("error1");
            }

            if (currSelection != null)
            {
                if (currSelection.Count > 0)
                {
                    object item;
                    item = currSelection.Item(1);
                    try
                    {
                        if (item is Outlook.ContactItem)
                        {
                            Outlook.ContactItem contactItem = item as Outlook.ContactItem;
                            if (contactItem != null)
                            {
                                if(contactItem.BusinessTelephoneNumber != null && contactItem.BusinessTelephoneNumber.Length > 0)
                                {
                                    // One chained assignment updates both the command-bar and
                                    // ribbon copies, so either menu shows the same choices.
                                    this.adxCommandBarButton_to_1.Visible = this.adxRibbonButton_to_1.Visible = true;
                                    this.adxCommandBarButton_to_1.Caption = this.adxRibbonButton_to_1.Caption = "Business: " + contactItem.BusinessTelephoneNumber;
                                }
                                else
                                    this.adxCommandBarButton_to_1.Visible = this.adxRibbonButton_to_1.Visible = false;

                                if (contactItem.HomeTelephoneNumber != null && contactItem.HomeTelephoneNumber.Length > 0)
                                {
                                    this.adxCommandBarButton_to_2.Visible = this.adxRibbonButton_to_2.Visible = true;
                                    this.adxCommandBarButton_to_2.Caption = this.adxRibbonButton_to_2.Caption = "Home: " + contactItem.HomeTelephoneNumber;
                                }
                                else
                                    this.adxCommandBarButton_to_2.Visible = this.adxRibbonButton_to_2.Visible = false;

                                if (contactItem.MobileTelephoneNumber != null && contactItem.MobileTelephoneNumber.Length > 0)
                                {
                                    this.adxCommandBarButton_to_3.Visible = this.adxRibbonButton_to_3.Visible = true;
                                    this.adxCommandBarButton_to_3.Caption = this.adxRibbonButton_to_3.Caption = "Mobile: " + contactItem.MobileTelephoneNumber;
                                }
                                else
                                    this.adxCommandBarButton_to_3.Visible = this.adxRibbonButton_to_3.Visible = false;
                                Marshal.ReleaseComObject(contactItem);
                            }
                            
                        }
                        else
                        {
                            // For a non-contact selection the buttons keep the visibility and
                            // captions from the last contact shown.
                            System.Windows.Forms.MessageBox.Show("error3");
                        }
                    }
                    catch (Exception)
                    {
                        System.Windows.Forms.MessageBox.Show("error2");
                    }
                    Marshal.ReleaseComObject(item);
                }
                Marshal.ReleaseComObject(currSelection);
            }
            Marshal.ReleaseComObject(currExplorer);
        }

        private void adxCommandBarButton_to_1_Click(object sender)
        {
            // The whole caption, label prefix included (such as "Business: 555-0100"), is what
            // SendWidget2 receives; the using block disposes the dialog once it closes.
            using (SendWidget2 sendWidget = new SendWidget2(this.adxCommandBarButton_to_1.Caption)) sendWidget.ShowDialog();
        }

        private void adxCommandBarButton_to_2_Click(object sender)
        {
        // Same as button 1, for the home-number caption.
        using (SendWidget2 sendWidget = new SendWidget2(this.adxCommandBarButton_to_2.Caption)) sendWidget.ShowDialog();
        }

        private void adxCommandBarButton_to_3_Click(object sender)
        {
        // Same as button 1, for the mobile-number caption.
        using (SendWidget2 sendWidget = new SendWidget2(this.adxCommandBarButton_to_3.Caption)) sendWidget.ShowDialog();
        }

        private void adxRibbonButton_to_1_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            // Ribbon copy of the button 1 handler; its caption was set by the same context-menu
            // logic.
            using (SendWidget2 sendWidget = new SendWidget2(this.adxRibbonButton_to_1.Caption)) sendWidget.ShowDialog();
        }

        private void adxRibbonButton_to_2_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            using (SendWidget2 sendWidget = new SendWidget2(this.adxRibbonButton_to_2.Caption)) sendWidget.ShowDialog();
        }

        private void adxRibbonButton_to_3_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            using (SendWidget2 sendWidget = new SendWidget2(this.adxRibbonButton_to_3.Caption)) sendWidget.ShowDialog();
        }

        /// <summary>
        /// Runs when the ribbon context menu queries a property of the menu. It repeats the contact
        /// lookup of adxOutlookEvents_ItemContextMenuDisplay but updates only the ribbon buttons,
        /// since the command-bar copies do not appear on the ribbon.
        /// </summary>
        private void adxRibbonMenu1_PropertyChanging(object sender, AddinExpress.MSO.ADXRibbonPropertyChangingEventArgs e)
        {
            Outlook.Explorer currExplorer = this.OutlookApp.ActiveExplorer();
            Outlook.Selection currSelection = null;
            try
            {
                currSelection = currExplorer.Selection;
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("error1");
            }

            if (currSelection != null)
            {
                if (currSelection.Count > 0)
                {
                    object item;
                    item = currSelection.Item(1);
                    try
                    {
                        if (item is Outlook.ContactItem)
                        {
                            Outlook.ContactItem contactItem = item as Outlook.ContactItem;
                            if (contactItem != null)
                            {
                                if (contactItem.BusinessTelephoneNumber != null && contactItem.BusinessTelephoneNumber.Length > 0)
                                {
                                    this.adxRibbonButton_to_1.Visible = true;
                                    this.adxRibbonButton_to_1.Caption = "Business: " + contactItem.BusinessTelephoneNumber;
                                }
                                else
                                    this.adxRibbonButton_to_1.Visible = false;

                                if (contactItem.HomeTelephoneNumber != null && contactItem.HomeTelephoneNumber.Length > 0)
                                {
                                    this.adxRibbonButton_to_2.Visible = true;
                                    this.adxRibbonButton_to_2.Caption =  "Home: " + contactItem.HomeTelephoneNumber;
                                }
                                else
                                    this.adxRibbonButton_to_2.Visible = false;

                                if (contactItem.MobileTelephoneNumber != null && contactItem.MobileTelephoneNumber.Length > 0)
                                {
                                    this.adxRibbonButton_to_3.Visible = true;
                                    this.adxRibbonButton_to_3.Caption = "Mobile: " + contactItem.MobileTelephoneNumber;
                                }
                                else
                                    this.adxRibbonButton_to_3.Visible = false;

                                Marshal.ReleaseComObject(contactItem);
                            }

                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("error3");
                        }
                    }
                    catch (Exception)
                    {
                        System.Windows.Forms.MessageBox.Show("error2");
                    }
                    Marshal.ReleaseComObject(item);
                }
                Marshal.ReleaseComObject(currSelection);
            }
            Marshal.ReleaseComObject(currExplorer);
        }

        private void adxOutlookEvents_CommandBarsUpdate(object sender, System.EventArgs e)
        {
            // Writes only when the toolbar and the setting differ, so a toolbar the user shows or
            // hides is saved without a write on every update.
            if (this.adxOlExplorerCommandBar1.Visible != OptionsManager.getBarVisibility())
                OptionsManager.setBarVisibility(this.adxOlExplorerCommandBar1.Visible);
        }

        private void adxOutlookEvents_ExplorerFolderSwitch(object sender, object explorer)
        {
            // Reapplies the saved visibility on each folder switch, so the toolbar stays as the
            // user last left it across folders.
            this.adxOlExplorerCommandBar1.Visible = OptionsManager.getBarVisibility();
        }
    }
}
