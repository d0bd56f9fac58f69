/*
 * Provides a small toolbar with mute-left, mute-right, activate, undo and redo buttons. The
 * activate button opens a drop-down menu holding one check-style online-activation item. The
 * buttons are tied to nothing until Initialize is called, which applies the theme canvas color and
 * registers each button as the trigger of its command. The _initialized flag keeps that
 * registration to one time and tells Dispose whether the same six pairs must be unregistered.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework;
using DevExpress.XtraBars.ViewInfo;


namespace ZalleRo.FittingApp.Fentanix
{
    public class PlainModeToolBar : TransparentUserControl
    {
        /// <summary>
        /// Set by Initialize after the triggers are registered; it prevents registering twice and
        /// prevents removing triggers that were never added.
        /// </summary>
        private bool _initialized = false;

        private ZalleRo.AppPlatform.Gui.ToolBarButton tbMuteRight;
        private ZalleRo.AppPlatform.Gui.ToolBarButton tbMuteLeft;
        /// <summary>
        /// Drop-down button whose menu is activatePopupMenu; that menu's one linked item is
        /// btnOnlineActivationForThisSession.
        /// </summary>
        private ZalleRo.AppPlatform.Gui.ToolBarButton tbActivate;
        private ZalleRo.AppPlatform.Gui.ToolBarButton tbUndo;
        private ZalleRo.AppPlatform.Gui.ToolBarButton tbRedo;
		private ToolBarImageSet toolBarImageSet1;
        private ZalleRo.AppPlatform.Gui.PopupMenu activatePopupMenu;
        private BarButtonItem barButtonItem1;
        private BarButtonItem btnOnlineActivationForThisSession;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;

		public PlainModeToolBar()
        {
            // Required for Windows.Forms Class Composition Designer support
            InitializeComponent();
            components = null;
		}

		protected override void Dispose(bool disposing)
		{
            if(disposing)
			{
				if(components != null)
					components.Dispose();

				// Triggers exist only after Initialize has run, so a toolbar disposed without
				// being initialized skips the removal.
				if(_initialized)
				{
					RemoveTriggers();
				}
			}	

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlainModeToolBar));
            this.tbMuteRight = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.toolBarImageSet1 = new ToolBarImageSet(this.components);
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
            this.tbUndo = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.tbRedo = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            ((System.ComponentModel.ISupportInitialize)(this.activatePopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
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
            this.btnOnlineActivationForThisSession});
            this.barManager1.MaxItemId = 2;
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.Name = "barButtonItem1";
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
            // PlainModeToolBar
            // 
            this.Controls.Add(this.tbRedo);
            this.Controls.Add(this.tbUndo);
            this.Controls.Add(this.tbActivate);
            this.Controls.Add(this.tbMuteLeft);
            this.Controls.Add(this.tbMuteRight);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PlainModeToolBar";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.activatePopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Must run before the buttons are connected to their commands; calls after the first do
        /// nothing, so the theme color is read only once.
        /// </summary>
        public void Initialize()
        {
            if(!_initialized)
			{
                BackColor = GuiTheme.Current.GetColor(ThemeColors.LightCanvas);
				AddTriggers();
                _initialized = true;
			}
        }

		#region Triggers
		/// <summary>
		/// Binds each button and the popup item to its command; RemoveTriggers lists the same six
		/// pairs, so both methods must be changed together.
		/// </summary>
		private void AddTriggers()
		{
			Commands.AddTriggerItem(Commands.CmdMuteHiLeft,			tbMuteLeft);
            Commands.AddTriggerItem(Commands.CmdMuteHiRight,		tbMuteRight);
            Commands.AddTriggerItem(Commands.CmdActivateHi,			tbActivate);
            Commands.AddTriggerItem(Commands.CmdOnlineActivation,   btnOnlineActivationForThisSession);
            Commands.AddTriggerItem(Commands.CmdEditUndo,			tbUndo);
			Commands.AddTriggerItem(Commands.CmdEditRedo,			tbRedo);
		}

		/// <summary>
		/// Counterpart of AddTriggers, called only from Dispose when _initialized is set.
		/// </summary>
		private void RemoveTriggers()
		{
			Commands.RemoveTriggerItem(Commands.CmdMuteHiLeft,      tbMuteLeft);
            Commands.RemoveTriggerItem(Commands.CmdMuteHiRight,     tbMuteRight);
            Commands.RemoveTriggerItem(Commands.CmdActivateHi,      tbActivate);
            Commands.RemoveTriggerItem(Commands.CmdOnlineActivation,btnOnlineActivationForThisSession);
            Commands.RemoveTriggerItem(Commands.CmdEditUndo,        tbUndo);
			Commands.RemoveTriggerItem(Commands.CmdEditRedo,        tbRedo);
		}
		#endregion
	}
}
