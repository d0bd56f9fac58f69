/*
 * Hosts three status buttons tied to commands and keeps the WFD button's battery image in step
 * with workflow events. Initialize runs once: it sets the starting image and registers the command
 * triggers and the workflow handler. Dispose undoes that registration only if Initialize has run.
 */
namespace ZalleRo.FittingApp.Fentanix
{
    using ZalleRo.AppPlatform;
    using ZalleRo.AppPlatform.Facade;
    using ZalleRo.AppPlatform.Gui;
    using ZalleRo.AppPlatform.Hipi;
    using System;
    using System.ComponentModel;
    using System.Resources;
    using System.Windows.Forms;
    using ToolBarButton = ZalleRo.AppPlatform.Gui.ToolBarButton;

    public class StatusToolBar : TransparentUserControl
    {
        private ToolBarButton tbAlert;
        private ToolBarButton tbFrC;
        private ToolBarButton tbWFD;
        private ToolBarImageSet toolBarImageSet1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Guards the one-time work in Initialize and tells Dispose whether triggers must be
        /// removed.
        /// </summary>
        private bool _initialized = false;

        public StatusToolBar()
        {
            this.InitializeComponent();
            // Lets the control paint with a transparent background colour.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public void Initialize()
        {
            // Repeat calls do nothing, so the triggers and the handler are registered only once.
            if (!_initialized)
            {
                tbWFD.Image = GuiTools.GetImage("ImagesMisc.WFD0.png");

                AddTriggers();

                _initialized = true;
            }
        }

        /// <summary>
        /// Adds the triggers the tool bar.
        /// </summary>
        public void AddTriggers()
        {
            Commands.AddTriggerItem(Commands.CmdDataLoggingAlerts, tbAlert);
            Commands.AddTriggerItem(Commands.CmdFrCStatus, tbFrC);
            Commands.AddTriggerItem(Commands.CmdShowWFDStatus, tbWFD);

            CommonData.FacadeRoot.OnWorkflowEvent += new ZalleRo.AppPlatform.Facade.WorkflowDelegate(FacadeRoot_OnWorkflowEvent);
        }

        /// <summary>
        /// Removes the triggers the tool bar.
        /// </summary>
        public void RemoveTriggers()
        {
            Commands.RemoveTriggerItem(Commands.CmdDataLoggingAlerts, tbAlert);
            Commands.RemoveTriggerItem(Commands.CmdFrCStatus, tbFrC);
            Commands.RemoveTriggerItem(Commands.CmdShowWFDStatus, tbWFD);

            // Unsubscribing with a new delegate instance works because delegates compare equal by
            // target and method.
            CommonData.FacadeRoot.OnWorkflowEvent -= new ZalleRo.AppPlatform.Facade.WorkflowDelegate(FacadeRoot_OnWorkflowEvent);
        }

        private void FacadeRoot_OnWorkflowEvent(object sender, WorkflowEventArgs e)
        {
            if (e.Action == WorkflowEventArgs.EAction.WFDStatus)
            {
                // Workflow events of any other action are ignored.
                UpdateWFDStatus(e.WFDStatus);
            }
        }

        /// <summary>
        /// Maps the twelve numbered levels into three image bands: 9–12 give WFD3, 5–8 give WFD2
        /// and 1–4 give WFD1. For example, Level06 selects WFD2.
        /// </summary>
        private void UpdateWFDStatus(WFDStatusEventArgs args)
        {
            // Levels with no case fall to the default empty image.
            switch (args.BatteryLevelWFD)
            {
                case AppFramework.BatteryLevel.Level09:
                case AppFramework.BatteryLevel.Level10:
                case AppFramework.BatteryLevel.Level11:
                case AppFramework.BatteryLevel.Level12:
                    tbWFD.Image = GuiTools.GetImage("ImagesMisc.WFD3.png");
                    break;
                case AppFramework.BatteryLevel.Level05:
                case AppFramework.BatteryLevel.Level06:
                case AppFramework.BatteryLevel.Level07:
                case AppFramework.BatteryLevel.Level08:
                    tbWFD.Image = GuiTools.GetImage("ImagesMisc.WFD2.png");
                    break;
                case AppFramework.BatteryLevel.Level01:
                case AppFramework.BatteryLevel.Level02:
                case AppFramework.BatteryLevel.Level03:
                case AppFramework.BatteryLevel.Level04:
                    tbWFD.Image = GuiTools.GetImage("ImagesMisc.WFD1.png");
                    break;
                default:
                    tbWFD.Image = GuiTools.GetImage("ImagesMisc.WFD0.png");
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Only an initialised toolbar registered triggers, so only it unsubscribes.
                if (_initialized)
                {
                    RemoveTriggers();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The alert and FrC buttons share one image set owned by components. The WFD button has no
        /// image set and gets its image in code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StatusToolBar));
            this.tbWFD = new ToolBarButton();
            this.toolBarImageSet1 = new ToolBarImageSet(this.components);
            this.tbAlert = new ToolBarButton();
            this.tbFrC = new ToolBarButton();
            this.SuspendLayout();
            // 
            // tbWFD
            // 
            this.tbWFD.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.tbWFD, "tbWFD");
            this.tbWFD.Name = "tbWFD";
            // 
            // tbAlert
            // 
            this.tbAlert.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.tbAlert, "tbAlert");
            this.tbAlert.ImageSet = this.toolBarImageSet1;
            this.tbAlert.Name = "tbAlert";
            // 
            // tbFrC
            // 
            this.tbFrC.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.tbFrC, "tbFrC");
            this.tbFrC.ImageSet = this.toolBarImageSet1;
            this.tbFrC.Name = "tbFrC";
            // 
            // StatusToolBar
            // 
            this.Controls.Add(this.tbWFD);
            this.Controls.Add(this.tbFrC);
            this.Controls.Add(this.tbAlert);
            this.Name = "StatusToolBar";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
    }
}
