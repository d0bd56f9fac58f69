/*
 * Provides a toolbar control whose buttons and popup menus are built by the designer method and
 * then bound to application commands through the Commands registry. Initialize registers every
 * button and menu item as a trigger once, attaches the detection drop-down only when communication
 * links are configured, and unhides the detection menu entries that match those links. Dispose
 * unregisters the same triggers, but only if Initialize registered them, so a caller should
 * construct the toolbar and then call Initialize before relying on any button.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Data;
using System.Security.Permissions;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using ZalleRo.Resources;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.Utils;



namespace ZalleRo.FittingApp.Fentanix
{
    public class MainToolBar : ZalleRo.AppPlatform.Gui.TransparentUserControl
	{
		#region controls
		private ZalleRo.AppPlatform.Gui.ToolBarButton tbMuteRight;
		private ZalleRo.AppPlatform.Gui.ToolBarButton tbMuteLeft;
		private ZalleRo.AppPlatform.Gui.ToolBarButton tbActivate;
		private ZalleRo.AppPlatform.Gui.ToolBarButton tbFeedbackManager;
		private ZalleRo.AppPlatform.Gui.ToolBarButton tbRecalculate;
		private ZalleRo.AppPlatform.Gui.ToolBarButton tbUndo;
		private ZalleRo.AppPlatform.Gui.ToolBarButton tbRedo;
		private ZalleRo.AppPlatform.Gui.ToolBarButton tbSave;
		private ZalleRo.AppPlatform.Gui.ToolBarButton tbHiOptions;
        private ToolBarImageSet toolBarImageSet1;
		private ZalleRo.AppPlatform.Gui.ToolBarButton tbDetect;
		private ZalleRo.AppPlatform.Gui.ToolBarButton tbAcousticParams;
		private ZalleRo.AppPlatform.Gui.ToolBarButton tbPrint;
		private ZalleRo.AppPlatform.Gui.ToolBarButton tbCurveDisplay;
		private ZalleRo.AppPlatform.Gui.ToolBarButton tbProgramOptions;
		private ZalleRo.AppPlatform.Gui.PopupMenu activatePopupMenu;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem btnOnlineActivationForThisSession;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        /// <summary>
        /// Lists the three detection items; the designer sets each to Visibility.Never, so the menu
        /// shows nothing until Initialize unhides matching entries.
        /// </summary>
        private ZalleRo.AppPlatform.Gui.PopupMenu detectPopupMenu;
        #endregion

        /// <summary>
        /// Receives the designer container that owns the image set and bar manager; the constructor
        /// resets it to null afterwards.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.BarButtonItem btnHiDetectionWFD;
        private DevExpress.XtraBars.BarButtonItem btnHiDetectionNoahLink;
        private DevExpress.XtraBars.BarButtonItem btnHiDetectionHiPro;
        /// <summary>
        /// Set once the triggers have been registered; it keeps Initialize from registering twice
        /// and tells Dispose whether there is anything to unregister.
        /// </summary>
        private bool _initialized;

        public MainToolBar()
		{
			InitializeComponent();
			// With the reference cleared, the components.Dispose branch in Dispose is skipped for
			// every instance built by this constructor.
			this.components = null;
		}

        /// <summary>
        /// Safe to call repeatedly: the trigger and drop-down setup runs only on the first call,
        /// while the visibility loop runs every time.
        /// </summary>
        public void Initialize()
        {
            if (!_initialized)
            {
                // With no links configured, tbDetect keeps its DropDown button style but has no
                // menu attached.
                if (0 < ChinookConfig.CommunicationAvailableLinks.Length)
                {
                    tbDetect.DropDownMenu = detectPopupMenu;
                }

                AddTriggers();

                _initialized = true;
            }

            // The configured links are re-read here, outside the guard, so a later call sees the
            // current configuration.
            string[] links = ChinookConfig.CommunicationAvailableLinks;

            // Items are only ever switched to Always, never back to Never. For example, links
            // {"HiPro", "NoahLink"} show those two items and leave the WFD item hidden; a link
            // matching none of the three names is ignored, and a duplicate just sets the same item
            // again.
            foreach (string link in links)
            {
                // The match is against the enum member's name as a string, so it is exact and
                // case-sensitive.
                if (link == FittingDevice.HiPro.ToString())
                {
                    this.btnHiDetectionHiPro.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
                else if (link == FittingDevice.NoahLink.ToString())
                {
                    this.btnHiDetectionNoahLink.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
                else if (link == FittingDevice.WirelessDongle.ToString())
                {
                    this.btnHiDetectionWFD.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
            }
        }

		/// <summary>
		/// Each registration here has a matching removal in RemoveTriggers; the two lists must be
		/// changed together or a button stays bound after disposal.
		/// </summary>
		public void AddTriggers()
        {
            Commands.AddTriggerItem(Commands.CmdEditUndo, this.tbUndo);
			Commands.AddTriggerItem(Commands.CmdEditRedo, this.tbRedo);
			Commands.AddTriggerItem(Commands.CmdHiOptions, this.tbHiOptions);
			Commands.AddTriggerItem(Commands.CmdFeedbackManager, this.tbFeedbackManager);
			Commands.AddTriggerItem(Commands.CmdMuteHiLeft, this.tbMuteLeft);
			Commands.AddTriggerItem(Commands.CmdMuteHiRight, this.tbMuteRight);
			Commands.AddTriggerItem(Commands.CmdActivateHi, this.tbActivate);
            Commands.AddTriggerItem(Commands.CmdOnlineActivation, this.btnOnlineActivationForThisSession);
			Commands.AddTriggerItem(Commands.CmdRecalculate, this.tbRecalculate);
			Commands.AddTriggerItem(Commands.CmdDetectHi, this.tbDetect);
            // The tbDetect button and the three detection menu items all trigger the same command;
            // the menu items differ only by the FittingDevice value the designer stores in each
            // Tag.
            Commands.AddTriggerItem(Commands.CmdDetectHi, this.btnHiDetectionHiPro);
            Commands.AddTriggerItem(Commands.CmdDetectHi, this.btnHiDetectionNoahLink);
            Commands.AddTriggerItem(Commands.CmdDetectHi, this.btnHiDetectionWFD);
			Commands.AddTriggerItem(Commands.CmdAcousticParams, this.tbAcousticParams);
			Commands.AddTriggerItem(Commands.CmdProgramOptions, this.tbProgramOptions);
			Commands.AddTriggerItem(Commands.CmdCurveDisplay, this.tbCurveDisplay);
			Commands.AddTriggerItem(Commands.CmdSave, this.tbSave);
			Commands.AddTriggerItem(Commands.CmdPrint, this.tbPrint);
		}

		/// <summary>
		/// Unregisters exactly the pairs that AddTriggers registered, in the same order.
		/// </summary>
		public void RemoveTriggers()
		{
			Commands.RemoveTriggerItem(Commands.CmdEditUndo, this.tbUndo);
			Commands.RemoveTriggerItem(Commands.CmdEditRedo, this.tbRedo);
			Commands.RemoveTriggerItem(Commands.CmdHiOptions, this.tbHiOptions);
			Commands.RemoveTriggerItem(Commands.CmdFeedbackManager, this.tbFeedbackManager);
			Commands.RemoveTriggerItem(Commands.CmdMuteHiLeft, this.tbMuteLeft);
			Commands.RemoveTriggerItem(Commands.CmdMuteHiRight, this.tbMuteRight);
			Commands.RemoveTriggerItem(Commands.CmdActivateHi, this.tbActivate);
            Commands.RemoveTriggerItem(Commands.CmdOnlineActivation, this.btnOnlineActivationForThisSession);
            Commands.RemoveTriggerItem(Commands.CmdRecalculate, this.tbRecalculate);
			Commands.RemoveTriggerItem(Commands.CmdDetectHi, this.tbDetect);
            Commands.RemoveTriggerItem(Commands.CmdDetectHi, this.btnHiDetectionHiPro);
            Commands.RemoveTriggerItem(Commands.CmdDetectHi, this.btnHiDetectionNoahLink);
            Commands.RemoveTriggerItem(Commands.CmdDetectHi, this.btnHiDetectionWFD);
			Commands.RemoveTriggerItem(Commands.CmdAcousticParams, this.tbAcousticParams);
			Commands.RemoveTriggerItem(Commands.CmdProgramOptions, this.tbProgramOptions);
			Commands.RemoveTriggerItem(Commands.CmdCurveDisplay, this.tbCurveDisplay);
			Commands.RemoveTriggerItem(Commands.CmdSave, this.tbSave);
			Commands.RemoveTriggerItem(Commands.CmdPrint, this.tbPrint);
		}

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}

                // Skips unregistering when Initialize never ran, so no removal is attempted for
                // triggers that were never added.
                if (_initialized)
                { 
				    RemoveTriggers();
                }
			}
			// Runs whether or not disposing is true, so the base control always releases its own
			// resources.
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainToolBar));
            this.tbMuteRight = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.toolBarImageSet1 = new ZalleRo.FittingApp.Fentanix.ToolBarImageSet(this.components);
            this.tbMuteLeft = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.tbActivate = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.activatePopupMenu = new ZalleRo.AppPlatform.Gui.PopupMenu();
            this.btnOnlineActivationForThisSession = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.btnHiDetectionWFD = new DevExpress.XtraBars.BarButtonItem();
            this.btnHiDetectionNoahLink = new DevExpress.XtraBars.BarButtonItem();
            this.btnHiDetectionHiPro = new DevExpress.XtraBars.BarButtonItem();
            this.tbFeedbackManager = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.tbRecalculate = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.tbUndo = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.tbRedo = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.tbHiOptions = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.tbSave = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.tbDetect = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.tbAcousticParams = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.tbPrint = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.tbCurveDisplay = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.tbProgramOptions = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.detectPopupMenu = new ZalleRo.AppPlatform.Gui.PopupMenu();
            ((System.ComponentModel.ISupportInitialize)(this.activatePopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detectPopupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // tbMuteRight
            // 
            this.tbMuteRight.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.tbMuteRight, "tbMuteRight");
            this.tbMuteRight.ImageSet = this.toolBarImageSet1;
            this.tbMuteRight.Name = "tbMuteRight";
            // 
            // tbMuteLeft
            // 
            this.tbMuteLeft.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.tbMuteLeft, "tbMuteLeft");
            this.tbMuteLeft.ImageSet = this.toolBarImageSet1;
            this.tbMuteLeft.Name = "tbMuteLeft";
            // 
            // tbActivate
            // 
            this.tbActivate.BackColor = System.Drawing.Color.LightGray;
            this.tbActivate.ButtonStyle = ZalleRo.AppPlatform.Gui.ButtonStyle.DropDown;
            this.tbActivate.DropDownMenu = this.activatePopupMenu;
            resources.ApplyResources(this.tbActivate, "tbActivate");
            this.tbActivate.ImageSet = this.toolBarImageSet1;
            this.tbActivate.Name = "tbActivate";
            // 
            // activatePopupMenu
            // 
            this.activatePopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOnlineActivationForThisSession)});
            this.activatePopupMenu.Manager = this.barManager1;
            this.activatePopupMenu.Name = "activatePopupMenu";
            // 
            // btnOnlineActivationForThisSession
            // 
            this.btnOnlineActivationForThisSession.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.btnOnlineActivationForThisSession, "btnOnlineActivationForThisSession");
            this.btnOnlineActivationForThisSession.CategoryGuid = new System.Guid("b6bd6cdc-5773-4a63-b2e6-c81294706d5e");
            this.btnOnlineActivationForThisSession.Id = 1;
            this.btnOnlineActivationForThisSession.Name = "btnOnlineActivationForThisSession";
            // 
            // barManager1
            // 
            this.barManager1.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager1.Categories")))});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.btnOnlineActivationForThisSession,
            this.btnHiDetectionWFD,
            this.btnHiDetectionNoahLink,
            this.btnHiDetectionHiPro});
            this.barManager1.MaxItemId = 5;
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // btnHiDetectionWFD
            // 
            this.btnHiDetectionWFD.Caption = ZalleRo.Resources.ElrotoSharedResourceProvider.Instance.GetString("WFD");
            this.btnHiDetectionWFD.Id = 2;
            this.btnHiDetectionWFD.Name = "btnHiDetectionWFD";
            this.btnHiDetectionWFD.Tag = ZalleRo.AppFramework.FittingDevice.WirelessDongle;
            this.btnHiDetectionWFD.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // btnHiDetectionNoahLink
            // 
            this.btnHiDetectionNoahLink.Caption = ZalleRo.Resources.ElrotoSharedResourceProvider.Instance.GetString("NoahLink");
            this.btnHiDetectionNoahLink.Id = 3;
            this.btnHiDetectionNoahLink.Name = "btnHiDetectionNoahLink";
            this.btnHiDetectionNoahLink.Tag = ZalleRo.AppFramework.FittingDevice.NoahLink;
            this.btnHiDetectionNoahLink.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // btnHiDetectionHiPro
            // 
            this.btnHiDetectionHiPro.Caption = ZalleRo.Resources.ElrotoSharedResourceProvider.Instance.GetString("HiPro");
            this.btnHiDetectionHiPro.Id = 4;
            this.btnHiDetectionHiPro.Name = "btnHiDetectionHiPro";
            this.btnHiDetectionHiPro.Tag = ZalleRo.AppFramework.FittingDevice.HiPro;
            this.btnHiDetectionHiPro.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // tbFeedbackManager
            // 
            this.tbFeedbackManager.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.tbFeedbackManager, "tbFeedbackManager");
            this.tbFeedbackManager.ImageSet = this.toolBarImageSet1;
            this.tbFeedbackManager.Name = "tbFeedbackManager";
            // 
            // tbRecalculate
            // 
            this.tbRecalculate.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.tbRecalculate, "tbRecalculate");
            this.tbRecalculate.ImageSet = this.toolBarImageSet1;
            this.tbRecalculate.Name = "tbRecalculate";
            // 
            // tbUndo
            // 
            this.tbUndo.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.tbUndo, "tbUndo");
            this.tbUndo.ImageSet = this.toolBarImageSet1;
            this.tbUndo.Name = "tbUndo";
            // 
            // tbRedo
            // 
            this.tbRedo.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.tbRedo, "tbRedo");
            this.tbRedo.ImageSet = this.toolBarImageSet1;
            this.tbRedo.Name = "tbRedo";
            // 
            // tbHiOptions
            // 
            this.tbHiOptions.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.tbHiOptions, "tbHiOptions");
            this.tbHiOptions.ImageSet = this.toolBarImageSet1;
            this.tbHiOptions.Name = "tbHiOptions";
            // 
            // tbSave
            // 
            this.tbSave.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.tbSave, "tbSave");
            this.tbSave.ImageSet = this.toolBarImageSet1;
            this.tbSave.Name = "tbSave";
            // 
            // tbDetect
            // 
            this.tbDetect.BackColor = System.Drawing.Color.LightGray;
            this.tbDetect.ButtonStyle = ZalleRo.AppPlatform.Gui.ButtonStyle.DropDown;
            resources.ApplyResources(this.tbDetect, "tbDetect");
            this.tbDetect.ImageSet = this.toolBarImageSet1;
            this.tbDetect.Name = "tbDetect";
            // 
            // tbAcousticParams
            // 
            this.tbAcousticParams.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.tbAcousticParams, "tbAcousticParams");
            this.tbAcousticParams.ImageSet = this.toolBarImageSet1;
            this.tbAcousticParams.Name = "tbAcousticParams";
            // 
            // tbPrint
            // 
            this.tbPrint.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.tbPrint, "tbPrint");
            this.tbPrint.ImageSet = this.toolBarImageSet1;
            this.tbPrint.Name = "tbPrint";
            // 
            // tbCurveDisplay
            // 
            this.tbCurveDisplay.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.tbCurveDisplay, "tbCurveDisplay");
            this.tbCurveDisplay.ImageSet = this.toolBarImageSet1;
            this.tbCurveDisplay.Name = "tbCurveDisplay";
            // 
            // tbProgramOptions
            // 
            this.tbProgramOptions.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.tbProgramOptions, "tbProgramOptions");
            this.tbProgramOptions.Name = "tbProgramOptions";
            // 
            // detectPopupMenu
            // 
            this.detectPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnHiDetectionWFD),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnHiDetectionNoahLink),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnHiDetectionHiPro)});
            this.detectPopupMenu.Manager = this.barManager1;
            this.detectPopupMenu.Name = "detectPopupMenu";
            // 
            // MainToolBar
            // 
            this.Controls.Add(this.tbCurveDisplay);
            this.Controls.Add(this.tbPrint);
            this.Controls.Add(this.tbAcousticParams);
            this.Controls.Add(this.tbDetect);
            this.Controls.Add(this.tbSave);
            this.Controls.Add(this.tbHiOptions);
            this.Controls.Add(this.tbRedo);
            this.Controls.Add(this.tbUndo);
            this.Controls.Add(this.tbRecalculate);
            this.Controls.Add(this.tbFeedbackManager);
            this.Controls.Add(this.tbActivate);
            this.Controls.Add(this.tbMuteLeft);
            this.Controls.Add(this.tbMuteRight);
            this.Controls.Add(this.tbProgramOptions);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "MainToolBar";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.activatePopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detectPopupMenu)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
