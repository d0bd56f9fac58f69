/*
 * Shows one row of a hearing device list: model, serial label, fitting side, a beep button, and
 * left and right radio buttons for assigning a side. The row wraps an IDetectInfo whose
 * AssignedSide is the real selection; the radio buttons only mirror it through UpdateControls.
 * Clicking a radio changes AssignedSide and raises SideClick with the new and previous sides, in
 * the form DeselectSide takes, so other rows can give up that side. A row built from a side alone
 * wraps a fresh HiDetectInfo and acts as a placeholder with no device detected.
 */
namespace ZalleRo.FittingApp.Fentanix
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using ZalleRo.AppFramework;
    using ZalleRo.AppFramework.BusinessTypes;
    using ZalleRo.AppPlatform.Facade;
    using ZalleRo.AppPlatform.Gui;
    using ZalleRo.AppPlatform.Hipi;
    using Button = ZalleRo.AppPlatform.Gui.Button;
    using Label = ZalleRo.AppPlatform.Gui.Label;
    using Panel = ZalleRo.AppPlatform.Gui.Panel;
    using PictureBox = ZalleRo.AppPlatform.Gui.PictureBox;
    using RadioButton = ZalleRo.AppPlatform.Gui.RadioButton;

    public class WFDHIItemControl : UserControl
    {
        // Events
        public event SideClickEvent SideClick;

        // Fields
        private IDetectInfo _detectInfo;
        /// <summary>
        /// Sides whose radio buttons may be enabled; the detecting constructor keeps NotSet for a
        /// device that is not connected.
        /// </summary>
        private Side _enabledSides = Side.NotSet;
        /// <summary>
        /// Keyed by the device id string; Init reads the model name from here for a detected
        /// device.
        /// </summary>
        private SortedList<string, IHiSelectionInfo> _hiSelectionInfos;
        private IContainer components;
        private Label laHISide;
        private Label laModel;
        private Label laSerialNumber;
        private Button bPlayBeep;
        private Label label1;
        private Label label2;
        private Label label3;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private PictureBox picWarning;
        private RadioButton rbLeft;
        private RadioButton rbRight;

        // Methods
        public WFDHIItemControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The detected device's HIID.Id must be a key in hiSelectionInfos, because Init reads that
        /// entry.
        /// </summary>
        public WFDHIItemControl(IDetectInfo detectInfo, SortedList<string, IHiSelectionInfo> hiSelectionInfos,
            Side enabledSides)
        {
            this._detectInfo = detectInfo;
            if (this._detectInfo.IsConnected)
            {
                this._enabledSides = enabledSides;
            }
            else
            {
                this._enabledSides = Side.NotSet;
            }
            this._hiSelectionInfos = hiSelectionInfos;
            this.Init();
        }

        /// <summary>
        /// Builds a placeholder row: no selection list is stored, and the given side becomes the
        /// initial assignment.
        /// </summary>
        public WFDHIItemControl(Side side, Side enabledSides)
        {
            this._enabledSides = enabledSides;
            this._detectInfo = new HiDetectInfo();
            this._detectInfo.AssignedSide = side;
            this.Init();
        }

        private void bIdentify_Click(object sender, EventArgs e)
        {
            // The wait cursor stays only around the beep, and finally restores it even when the
            // beep throws.
            if (this._detectInfo.IsConnected)
            {
                base.Cursor = Cursors.WaitCursor;
                try
                {
                    HiTools.BeepHI(this._detectInfo.SerialNumber);
                }
                catch (Exception exception)
                {
                    this.HandleHIProblem(exception);
                }
                finally
                {
                    base.Cursor = Cursors.Default;
                }
            }
            else
            {
                // With no exception, the message is taken from the stored detection error state.
                this.HandleHIProblem(null);
            }
        }

        /// <summary>
        /// Keeps only the part of this row's assignment that lies in the other side of the one just
        /// picked, so two rows do not hold the same side; a placeholder row also takes over the
        /// side the clicking row gave up.
        /// </summary>
        public void DeselectSide(SideClickEventArgs args)
        {
            this._detectInfo.AssignedSide &= args.SelectedSide.OtherSide;
            if (!this.IsHiDetected && (args.UnselectedSide != Side.NotSet))
            {
                this._detectInfo.AssignedSide |= args.UnselectedSide;
            }
            this.UpdateControls();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// With no exception, the message key comes from the detection error state, with
        /// CantPlayBeep mapped to the fixed beep-failed key; with an exception, the key comes from
        /// the facade. For a HipCommunicationException whose state is DeviceNotFound, the
        /// beep-failed text is added as a second line. Both keys are localized before the message
        /// box is shown.
        /// </summary>
        private void HandleHIProblem(Exception ex)
        {
            string str;
            string str2 = null;
            if (ex == null)
            {
                ErrorState detectionErrorState = this._detectInfo.DetectionErrorState;
                if (detectionErrorState == ErrorState.CantPlayBeep)
                {
                    str = "Msg.WFD.BeepFailed";
                }
                else
                {
                    str = CommonData.FacadeRoot.GetErrorStateString(this._detectInfo.DetectionErrorState);
                }
            }
            else
            {
                str = CommonData.FacadeRoot.GetExceptionString(ex);
                if (ex is HipCommunicationException)
                {
                    HipCommunicationException exception = ex as HipCommunicationException;
                    if (exception.ErrorState == ErrorState.DeviceNotFound)
                    {
                        str2 = "Msg.WFD.BeepFailed";
                    }
                }
            }
            str = GuiStrings.GetString(str);
            if (!string.IsNullOrEmpty(str2))
            {
                str2 = GuiStrings.GetString(str2);
                str = string.Format("{0}\n{1}", str, str2);
            }
            MsgBox.Show(str);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(WFDHIItemControl));
            this.panel4 = new Panel();
            this.laModel = new Label();
            this.picWarning = new PictureBox();
            this.laSerialNumber = new Label();
            this.laHISide = new Label();
            this.panel3 = new Panel();
            this.bPlayBeep = new Button();
            this.panel5 = new Panel();
            this.label2 = new Label();
            this.panel2 = new Panel();
            this.rbLeft = new RadioButton();
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.rbRight = new RadioButton();
            this.label3 = new Label();
            this.panel4.SuspendLayout();
            ((ISupportInitialize)this.picWarning).BeginInit();
            this.panel3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.panel4.Controls.Add(this.laModel);
            this.panel4.Controls.Add(this.picWarning);
            this.panel4.Controls.Add(this.laSerialNumber);
            this.panel4.Controls.Add(this.laHISide);
            this.panel4.Controls.Add(this.panel3);
            manager.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.laModel.BorderSize = 2;
            manager.ApplyResources(this.laModel, "laModel");
            this.laModel.Image = null;
            this.laModel.Name = "laModel";
            this.picWarning.BackColor = Color.Transparent;
            manager.ApplyResources(this.picWarning, "picWarning");
            this.picWarning.Name = "picWarning";
            this.picWarning.TabStop = false;
            manager.ApplyResources(this.laSerialNumber, "laSerialNumber");
            this.laSerialNumber.Image = null;
            this.laSerialNumber.Name = "laSerialNumber";
            manager.ApplyResources(this.laHISide, "laHISide");
            this.laHISide.Image = null;
            this.laHISide.Name = "laHISide";
            this.panel3.Controls.Add(this.bPlayBeep);
            manager.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.panel3.RoundEdges = 0;
            manager.ApplyResources(this.bPlayBeep, "bPlayBeep");
            this.bPlayBeep.BorderSize = 3;
            this.bPlayBeep.ImageAndTextPadding = new Size(5, 3);
            this.bPlayBeep.Name = "bPlayBeep";
            this.bPlayBeep.Click += new EventHandler(this.bIdentify_Click);
            this.panel5.Controls.Add(this.label2);
            this.panel5.Controls.Add(this.panel2);
            this.panel5.Controls.Add(this.label1);
            this.panel5.Controls.Add(this.panel1);
            this.panel5.Controls.Add(this.label3);
            manager.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            this.panel5.RoundEdges = 0;
            this.label2.BackColor = Color.Gray;
            manager.ApplyResources(this.label2, "label2");
            this.label2.Image = null;
            this.label2.Name = "label2";
            this.panel2.Controls.Add(this.rbLeft);
            manager.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.rbLeft.BoxSize = new Size(15, 15);
            this.rbLeft.BoxTickColor = Color.DarkBlue;
            manager.ApplyResources(this.rbLeft, "rbLeft");
            this.rbLeft.Name = "rbLeft";
            this.rbLeft.Tag = "";
            this.rbLeft.Click += new EventHandler(this.OnSideClick);
            this.label1.BackColor = Color.Gray;
            manager.ApplyResources(this.label1, "label1");
            this.label1.Image = null;
            this.label1.Name = "label1";
            this.panel1.Controls.Add(this.rbRight);
            manager.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.rbRight.BoxSize = new Size(15, 15);
            this.rbRight.BoxTickColor = Color.DarkRed;
            manager.ApplyResources(this.rbRight, "rbRight");
            this.rbRight.Name = "rbRight";
            this.rbRight.Tag = "";
            this.rbRight.Click += new EventHandler(this.OnSideClick);
            this.label3.BackColor = Color.Gray;
            manager.ApplyResources(this.label3, "label3");
            this.label3.Image = null;
            this.label3.Name = "label3";
            this.BackColor = Color.WhiteSmoke;
            base.Controls.Add(this.panel5);
            base.Controls.Add(this.panel4);
            base.Name = "WFDHIItemControl";
            manager.ApplyResources(this, "$this");
            this.panel4.ResumeLayout(false);
            ((ISupportInitialize)this.picWarning).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Builds the controls, then replaces the empty designer Tags with the sides that
        /// OnSideClick casts back.
        /// </summary>
        private void Init()
        {
            this.InitializeComponent();
            this.rbLeft.Tag = Side.Left;
            this.rbRight.Tag = Side.Right;
            if (this.IsHiDetected)
            {
                // The warning icon appears only for a device that was detected but is not
                // connected; the model label is narrowed by the icon's width to make room for it.
                this.picWarning.Visible = !this._detectInfo.IsConnected;
                if (this.picWarning.Visible)
                {
                    this.picWarning.Image = Images.GetImage(0x10, Images.Names.Warning16);
                    this.laModel.Width -= this.picWarning.Width;
                    ToolTip tip = new ToolTip();
                    tip.IsBalloon = true;
                    tip.ShowAlways = true;
                    string errorStateString = CommonData.FacadeRoot.GetErrorStateString(this._detectInfo.DetectionErrorState);
                    tip.SetToolTip(this.picWarning, GuiStrings.GetString(errorStateString));
                }
                this.laSerialNumber.Text = this._detectInfo.HILabel;
                // Side is a class, so its values are compared instead of switched on.
                if (this._detectInfo.FittingSide == Side.Left)
                {
                    this.laHISide.Text = GuiStrings.GetString("SideLabel.L");
                }
                else if (this._detectInfo.FittingSide == Side.Right)
                {
                    this.laHISide.Text = GuiStrings.GetString("SideLabel.R");
                }
                else
                {
                    this.laHISide.Text = GuiStrings.GetString("SideLabel.NA");
                }
                // The indexer requires the id to be present; the null check covers only a stored
                // null entry, which leaves the model label as set from resources.
                IHiSelectionInfo info = this._hiSelectionInfos[this._detectInfo.HIID.Id];
                if (info != null)
                {
                    this.laModel.Text = info.ModelName;
                }
            }
            else
            {
                // Placeholder rows show a grey caption, blank serial and side labels, and no beep
                // button.
                this.laModel.Text = GuiStrings.GetString("Caption.WFD.NoHiAssigned");
                this.laModel.ForeColor = Color.Gray;
                this.laSerialNumber.Text = "";
                this.laHISide.Text = "";
                this.bPlayBeep.Visible = false;
            }
            this.UpdateControls();
        }

        private void OnSideClick(object sender, EventArgs e)
        {
            // The Tag holds the Side set in Init; a click on the side already assigned does
            // nothing.
            Side selectedSide = (Side) (sender as Control).Tag;
            Side assignedSide = this._detectInfo.AssignedSide;
            if (selectedSide != assignedSide)
            {
                if (this.IsHiDetected)
                {
                    // A detected device takes exactly the clicked side, while a placeholder adds
                    // it to any side it already holds, so it can end up holding both.
                    this._detectInfo.AssignedSide = selectedSide;
                }
                else
                {
                    this._detectInfo.AssignedSide |= selectedSide;
                }
                this.UpdateControls();
                if (this.SideClick != null)
                {
                    // Passes the previous assignment as the unselected side, so a receiving row's
                    // DeselectSide can take it over.
                    SideClickEventArgs args = new SideClickEventArgs(selectedSide, assignedSide);
                    this.SideClick(this, args);
                }
            }
        }

        public void SetAsExpectedHI()
        {
            this.laModel.FontStyle = FontStyle.Bold;
            this.laSerialNumber.FontStyle = FontStyle.Bold;
            this.laHISide.FontStyle = FontStyle.Bold;
        }

        /// <summary>
        /// Enabled state comes from _enabledSides and checked state from AssignedSide, so both
        /// radios can be checked at once when a placeholder holds both sides.
        /// </summary>
        private void UpdateControls()
        {
            this.rbLeft.Enabled = this._enabledSides.Contains(Side.Left);
            this.rbRight.Enabled = this._enabledSides.Contains(Side.Right);
            this.rbLeft.Checked = this._detectInfo.AssignedSide.Contains(Side.Left);
            this.rbRight.Checked = this._detectInfo.AssignedSide.Contains(Side.Right);
        }

        // Properties
        public IDetectInfo DetectInfo
        {
            get
            {
                return this._detectInfo;
            }
        }

        public bool IsHiConnected
        {
            get
            {
                return this._detectInfo.IsConnected;
            }
        }

        public bool IsHiDetected
        {
            get
            {
                return this._detectInfo.IsDetected;
            }
        }

        /// <summary>
        /// Returns the label text, so a placeholder row yields the localized no-device caption
        /// rather than a model name.
        /// </summary>
        public string HiModel
        {
            get
            {
                return this.laModel.Text;
            }
        }

        public Side SelectedSide
        {
            get
            {
                return this._detectInfo.AssignedSide;
            }
            // The assignment changes without raising SideClick; only the radios are refreshed.
            set
            {
                this._detectInfo.AssignedSide = value;
                this.UpdateControls();
            }
        }
    }
}
