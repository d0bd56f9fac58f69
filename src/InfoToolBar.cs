/*
 * A transparent user control holding help, session and snapshot buttons bound to application
 * commands. Construction only builds the buttons through the designer code; Initialize must be
 * called afterwards to register them as command triggers, and it does so once, guarded by
 * _initialized. Dispose removes the triggers only if that registration happened, which keeps
 * registration and removal paired.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppFramework.GUIResource;


namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Toolbar with help, session and snapshot buttons.
    /// </summary>
    public class InfoToolBar : TransparentUserControl
    {
        private ZalleRo.AppPlatform.Gui.ToolBarButton tbHelp;
        private ZalleRo.AppPlatform.Gui.ToolBarButton tbSession;
        private ToolBarImageSet toolBarImageSet1;
        private ZalleRo.AppPlatform.Gui.ToolBarButton tbSnapshot;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// True once AddTriggers ran through Initialize; Dispose reads it to decide whether
        /// triggers must be removed.
        /// </summary>
        private bool _initialized = false;

        /// <summary>
        /// Provides the toolbar
        /// </summary>
        public InfoToolBar()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Enables transparent backgrounds for this control after the designer code has built
            // it.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// Initializes the Toolbar
        /// </summary>
        public void Initialize()
        {
            // Repeated calls do nothing, so the buttons are not registered twice; calling
            // AddTriggers directly bypasses this flag.
            if (!_initialized)
            {
                AddTriggers();
                _initialized = true;
            }
        }

        /// <summary>
        /// Triggers definitions
        /// </summary>
        public void AddTriggers()
        {
            Commands.AddTriggerItem(Commands.CmdHelpContext, tbHelp);
            Commands.AddTriggerItem(Commands.CmdShowSessions, tbSession);
            Commands.AddTriggerItem(Commands.CmdAddSnapshot, tbSnapshot);
        }

        /// <summary>
        /// Remove triggers
        /// </summary>
        public void RemoveTriggers()
        {
            Commands.RemoveTriggerItem(Commands.CmdHelpContext, tbHelp);
            Commands.RemoveTriggerItem(Commands.CmdShowSessions, tbSession);
            Commands.RemoveTriggerItem(Commands.CmdAddSnapshot, tbSnapshot);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Triggers are removed only when Initialize registered them, and only on an
                // explicit dispose.
                if (_initialized)
                {
                    RemoveTriggers();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoToolBar));
            this.tbHelp = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.tbSession = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.tbSnapshot = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.toolBarImageSet1 = new ToolBarImageSet(this.components);
            this.SuspendLayout();
            // 
            // tbHelp
            // 
            this.tbHelp.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.tbHelp, "tbHelp");
            this.tbHelp.ImageSet = this.toolBarImageSet1;
            this.tbHelp.Name = "tbHelp";
            // 
            // tbSession
            // 
            this.tbSession.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.tbSession, "tbSession");
            this.tbSession.ImageSet = this.toolBarImageSet1;
            this.tbSession.Name = "tbSession";
            // 
            // tbSnapshot
            // 
            this.tbSnapshot.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.tbSnapshot, "tbSnapshot");
            this.tbSnapshot.ImageSet = this.toolBarImageSet1;
            this.tbSnapshot.Name = "tbSnapshot";
            // 
            // InfoToolBar
            // 
            this.Controls.Add(this.tbSnapshot);
            this.Controls.Add(this.tbSession);
            this.Controls.Add(this.tbHelp);
            this.Name = "InfoToolBar";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
        #endregion
    }
}
