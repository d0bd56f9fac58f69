/*
 * A user control with a check box that turns on or off the setting held under
 * ProgramSelectorID.DirectionalMicCfgS1 in the current patient's program manager node. It also
 * shows a warning button when that setting is on and a zoom-control problem exists. Init must run
 * before the user can toggle the box, because it fetches the manager that the change handler uses.
 * While code sets the box itself, _isInitializing makes the handler do nothing. After a user
 * change, the handler updates the manager, refreshes the warning button, logs the new state and
 * raises CheckedChanged for the parent control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
    public class DirectionalListeningControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// While true, checkBox_CheckedChanged ignores the change, so code can set Checked without
        /// writing to the manager, logging or raising CheckedChanged.
        /// </summary>
        private bool _isInitializing = false;
        /// <summary>
        /// Set only in Init; the check-box handler dereferences it, so a user toggle before Init
        /// would fail.
        /// </summary>
        private IProgramManagerNode _programMgr;

        private ZalleRo.AppPlatform.Gui.CheckBox checkBox;
        private BitmapButton bitmapButton;
        private System.Windows.Forms.ToolTip toolTip;

        public DirectionalListeningControl()
        {
            InitializeComponent();

            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
        }

        public event System.EventHandler CheckedChanged;

        internal void Init()
        {
            _isInitializing = true;

            _programMgr = FittingUtils.CurrentPatient.ProgramManagerNode;

            // When no side is set, the box keeps its designer state rather than the stored enable
            // flag.
            Side snifferSide = _programMgr.GetSnifferSide(ProgramSelectorID.DirectionalMicCfgS1);
            if (snifferSide != Side.NotSet)
            {
                checkBox.Checked = _programMgr.IsSnifferEnabled(ProgramSelectorID.DirectionalMicCfgS1);
            }

            bitmapButton.NormalImage = GuiTools.GetImage("Images16.warning_shadow.png");
            bitmapButton.HoverImage = GuiTools.GetImage("Images16.warning_shadow_shine.png");
            bitmapButton.PressedImage = GuiTools.GetImage("Images16.warning.png");

            // The warning appears only when the box is checked and at least one of the two
            // FittingTools flags in HasZoomControlProblem is false.
            bitmapButton.Visible = checkBox.Checked && HasZoomControlProblem;

            string resolveStr = GuiStrings.GetString("ZoomControl.Hint.ResolveProblem");
            toolTip.SetToolTip(bitmapButton, resolveStr);

            _isInitializing = false;
        }

        private void checkBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_isInitializing == false)
            {
                if (checkBox.Checked)
                {
                    // Turning the box on applies the first possible program item when there is
                    // one, and otherwise enables the sniffer; if the check returns false, nothing
                    // is written.
                    if (FittingTools.CheckZoomControl())
                    {
                        IProgramItem[] possibleItems = _programMgr.GetPossibleProgramItems(ProgramSelectorID.DirectionalMicCfgS1);

                        if (possibleItems != null && possibleItems.Length > 0)
                        {
                            ((IProgramManagerNodeA)_programMgr).SetProgramItem(ProgramSelectorID.DirectionalMicCfgS1, possibleItems[0]);
                        }
                        else
                        {
                            _programMgr.EnableSniffer(ProgramSelectorID.DirectionalMicCfgS1);
                        }
                    }
                    else
                    {
                        // Setting Checked here raises CheckedChanged again; with the guard on,
                        // that nested call returns at once. The outer call then goes on to log and
                        // raise CheckedChanged with Checked now false.
                        _isInitializing = true;
                        checkBox.Checked = false;
                        _isInitializing = false;
                    }
                }
                else
                {
                    _programMgr.DisableSniffer(ProgramSelectorID.DirectionalMicCfgS1);
                }

                // This runs on every path, so a reverted box always hides the warning.
                bitmapButton.Visible = checkBox.Checked && HasZoomControlProblem;

                FALogHelper.TraceCommand(this, "checkBox_CheckedChanged", null, "checkBox.Checked", checkBox.Checked);

                // Notify other controls about this change
                if (CheckedChanged != null)
                {
                    CheckedChanged(this, e);
                }
            }
        }

        private void bitmapButton_Click(object sender, EventArgs e)
        {
            // The warning stays visible until the check returns true.
            if (FittingTools.CheckZoomControl())
            {
                bitmapButton.Visible = false;
            }
        }

        private bool HasZoomControlProblem
        {
            get
            {
               // True when either flag is false, for example wireless off while the other is
               // selected.
               return FittingTools.IsWirelessHiEnabled == false || FittingTools.IsMyPilotSelected == false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DirectionalListeningControl));
            this.checkBox = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.bitmapButton = new ZalleRo.AppPlatform.Gui.BitmapButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // checkBox
            // 
            this.checkBox.BoxSize = new System.Drawing.Size(14, 14);
            this.checkBox.BoxStyle = ZalleRo.AppPlatform.Gui.CheckBoxStyle.Normal;
            resources.ApplyResources(this.checkBox, "checkBox");
            this.checkBox.Name = "checkBox";
            this.checkBox.UseVisualStyleBackColor = true;
            this.checkBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // bitmapButton
            // 
            resources.ApplyResources(this.bitmapButton, "bitmapButton");
            this.bitmapButton.Image = null;
            this.bitmapButton.Name = "bitmapButton";
            this.bitmapButton.UseVisualStyleBackColor = true;
            this.bitmapButton.Click += new System.EventHandler(this.bitmapButton_Click);
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 100;
            this.toolTip.ReshowDelay = 100;
            // 
            // DirectionalListeningControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.bitmapButton);
            this.Controls.Add(this.checkBox);
            resources.ApplyResources(this, "$this");
            this.Name = "DirectionalListeningControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
    }
}
