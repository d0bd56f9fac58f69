using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.FittingApp.Fentanix;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.Resources;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using Button = ZalleRo.AppPlatform.Gui.Button;
using Label = ZalleRo.AppPlatform.Gui.Label;
using GroupBox = ZalleRo.AppPlatform.Gui.GroupBox;
using PictureBox = ZalleRo.AppPlatform.Gui.PictureBox;
using CheckBox = ZalleRo.AppPlatform.Gui.CheckBox;

namespace ZalleRo.FittingApp.Fentanix
{
    public partial class FormFittingResult : FormDialogBase
    {
        private const int _FieldSpace = 8;
        private Button buttonOK;
        private Label labelRight;
        private Label labelLeft;
        private GroupBox groupBoxRight;
        private GroupBox groupBoxLeft;
        private PictureBox pictureBoxLeft;
        private PictureBox pictureBoxRight;
        private Button buttonDetail;
        private Button buttonCancel;
        public CheckBox cbDoNotShowAgainRight;
        public CheckBox cbDoNotShowAgainLeft;
        private Label labelBoth;
        private System.ComponentModel.Container components = null;
        private GroupBox[] _groupBoxes;
        private Label[] _labels;
        private PictureBox[] _pictureBoxes;
        private string[] _normalMsg = new string[] { "", "" };
        private string[] _normalMsgKey = new string[] { "", "" };
        private string[] _detailMsg = new string[] { "", "" };
        private FittingResult[] _results;
        private bool _showDetail = false;
        private int _minLabelHeight;

        public FormFittingResult(string caption, FittingResult[] result, bool bDisplayCancelButton, bool[] bDoNotShowAgain)
        {
            InitAll(caption, result);

            this.buttonCancel.Visible = bDisplayCancelButton;
            this.cbDoNotShowAgainLeft.Visible = false;
            this.cbDoNotShowAgainRight.Visible = false;
            this.labelBoth.Visible = bDisplayCancelButton;

            this.cbDoNotShowAgainLeft.Text = GuiStrings.GetString("FirmwareUpgrade.DoNotShowAgain");
            this.cbDoNotShowAgainRight.Text = GuiStrings.GetString("FirmwareUpgrade.DoNotShowAgain");
            this.labelBoth.Text = GuiStrings.GetString("FirmwareUpgrade.UpgradeStartText");
            if (bDisplayCancelButton)
            {
                this.buttonCancel.Text = GuiStrings.GetString("Text.No");
                this.buttonOK.Text = GuiStrings.GetString("Text.Yes");
            }
        }

        public FormFittingResult(string caption, FittingResult[] result, bool bDisplayNoButton)
        {
            InitAll(caption, result);

            this.buttonCancel.Visible = bDisplayNoButton;
            this.labelBoth.Visible = false;
            if (bDisplayNoButton)
            {
                this.buttonCancel.Text = GuiStrings.GetString("Text.No");
                this.buttonCancel.DialogResult = DialogResult.No;
                this.buttonOK.Text = GuiStrings.GetString("Text.Yes");
            }
        }

        public FormFittingResult(string caption, FittingResult[] result, string info)
        {
            InitAll(caption, result);

            if (!string.IsNullOrEmpty(info))
            {
                this.labelBoth.Visible = true;
                this.labelBoth.Text = info;
            }
        }

        public FormFittingResult(string caption, FittingResult[] result)
        {
            InitAll(caption, result);
        }

        private void InitAll(string caption, FittingResult[] result)
        {
            InitializeComponent();
            Text = caption;
            _groupBoxes = new GroupBox[] { groupBoxLeft, groupBoxRight };
            _labels = new Label[] { labelLeft, labelRight };
            _pictureBoxes = new PictureBox[] { pictureBoxLeft, pictureBoxRight };
            _results = result;
            _minLabelHeight = Math.Max(labelLeft.Height, labelRight.Height);

            InitControls();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFittingResult));
            this.groupBoxRight = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.cbDoNotShowAgainRight = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.labelRight = new ZalleRo.AppPlatform.Gui.Label();
            this.pictureBoxRight = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.groupBoxLeft = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.cbDoNotShowAgainLeft = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.pictureBoxLeft = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.labelLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonDetail = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.labelBoth = new ZalleRo.AppPlatform.Gui.Label();
            this.panelDialogButtons.SuspendLayout();
            this.groupBoxRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).BeginInit();
            this.groupBoxLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            this.panelDialogButtons.Controls.Add(this.buttonDetail);
            this.panelDialogButtons.Controls.Add(this.buttonOK);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonDetail, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            // 
            // groupBoxRight
            // 
            resources.ApplyResources(this.groupBoxRight, "groupBoxRight");
            this.groupBoxRight.BorderSize = 1;
            this.groupBoxRight.Controls.Add(this.cbDoNotShowAgainRight);
            this.groupBoxRight.Controls.Add(this.labelRight);
            this.groupBoxRight.Controls.Add(this.pictureBoxRight);
            this.groupBoxRight.Name = "groupBoxRight";
            this.groupBoxRight.TabStop = false;
            // 
            // cbDoNotShowAgainRight
            // 
            resources.ApplyResources(this.cbDoNotShowAgainRight, "cbDoNotShowAgainRight");
            this.cbDoNotShowAgainRight.MinimumSize = new System.Drawing.Size(0, 25);
            this.cbDoNotShowAgainRight.Name = "cbDoNotShowAgainRight";
            this.cbDoNotShowAgainRight.UseVisualStyleBackColor = true;
            // 
            // labelRight
            // 
            resources.ApplyResources(this.labelRight, "labelRight");
            this.labelRight.Name = "labelRight";
            // 
            // pictureBoxRight
            // 
            resources.ApplyResources(this.pictureBoxRight, "pictureBoxRight");
            this.pictureBoxRight.Name = "pictureBoxRight";
            this.pictureBoxRight.TabStop = false;
            // 
            // groupBoxLeft
            // 
            resources.ApplyResources(this.groupBoxLeft, "groupBoxLeft");
            this.groupBoxLeft.BorderSize = 1;
            this.groupBoxLeft.Controls.Add(this.cbDoNotShowAgainLeft);
            this.groupBoxLeft.Controls.Add(this.pictureBoxLeft);
            this.groupBoxLeft.Controls.Add(this.labelLeft);
            this.groupBoxLeft.Name = "groupBoxLeft";
            this.groupBoxLeft.TabStop = false;
            // 
            // cbDoNotShowAgainLeft
            // 
            resources.ApplyResources(this.cbDoNotShowAgainLeft, "cbDoNotShowAgainLeft");
            this.cbDoNotShowAgainLeft.MinimumSize = new System.Drawing.Size(0, 25);
            this.cbDoNotShowAgainLeft.Name = "cbDoNotShowAgainLeft";
            this.cbDoNotShowAgainLeft.UseVisualStyleBackColor = true;
            // 
            // pictureBoxLeft
            // 
            resources.ApplyResources(this.pictureBoxLeft, "pictureBoxLeft");
            this.pictureBoxLeft.Name = "pictureBoxLeft";
            this.pictureBoxLeft.TabStop = false;
            // 
            // labelLeft
            // 
            resources.ApplyResources(this.labelLeft, "labelLeft");
            this.labelLeft.Name = "labelLeft";
            // 
            // buttonOK
            // 
            this.buttonOK.Border3DColor = System.Drawing.Color.White;
            this.buttonOK.BorderSize = 3;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonDetail
            // 
            this.buttonDetail.Border3DColor = System.Drawing.Color.White;
            this.buttonDetail.BorderSize = 3;
            resources.ApplyResources(this.buttonDetail, "buttonDetail");
            this.buttonDetail.Name = "buttonDetail";
            this.buttonDetail.Click += new System.EventHandler(this.buttonDetail_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelBoth
            // 
            resources.ApplyResources(this.labelBoth, "labelBoth");
            this.labelBoth.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelBoth.Name = "labelBoth";
            // 
            // FormFittingResult
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelBoth);
            this.Controls.Add(this.groupBoxRight);
            this.Controls.Add(this.groupBoxLeft);
            this.Name = "FormFittingResult";
            this.Activated += new EventHandler(this.OnActivated);
            this.Load += new System.EventHandler(this.FormFittingResult_Load);
            this.Controls.SetChildIndex(this.groupBoxLeft, 0);
            this.Controls.SetChildIndex(this.groupBoxRight, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.Controls.SetChildIndex(this.labelBoth, 0);
            this.panelDialogButtons.ResumeLayout(false);
            this.groupBoxRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).EndInit();
            this.groupBoxLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Fills each side's box from its result: the message (a side without a result, or whose
        /// message is not to be shown, reads "Msg.NotRequested"), the detail text that the Detail
        /// button adds, and the result's image. The Detail button shows only when a side has details.
        /// </summary>
        private void InitControls()
        {
            bool anyDetail = false;
            foreach (Side side in Side.Sides)
            {
                FittingResult result = (_results != null && (int)side < _results.Length) ? _results[side] : null;
                if (result == null || !result.ShowMessage)
                {
                    _normalMsgKey[side] = "Msg.NotRequested";
                    _normalMsg[side] = GuiStrings.GetString("Msg.NotRequested");
                    _detailMsg[side] = string.Empty;
                    _pictureBoxes[side].Visible = false;
                    continue;
                }
                _normalMsgKey[side] = result.Message ?? string.Empty;
                _normalMsg[side] = result.Message != null ? GuiStrings.GetString(result.Message) : string.Empty;
                _detailMsg[side] = result.DetailMessage != null ? GuiStrings.GetString(result.DetailMessage) : string.Empty;
                anyDetail |= _detailMsg[side].Length > 0;
                _pictureBoxes[side].Image = result.Image;
                _pictureBoxes[side].Visible = result.Image != null;
            }
            buttonDetail.Visible = anyDetail;
        }

        private int GetLabelHeight(Label label)
        {
            int labelHeight;
            using (Graphics gr = this.CreateGraphics())
                labelHeight = (int)Math.Round(gr.MeasureString(label.Text, label.Font, label.Width - 22, StringFormat.GenericDefault).Height + label.Font.GetHeight(gr) / 2F);
            return labelHeight;
        }
        
        private void AdjustLabelSize(Label label, int height)
        {
            label.Height = Math.Max(_minLabelHeight, height);
        }

        private void FormFittingResult_Load(object sender, System.EventArgs e)
        {
            ApplyMessageText();
        }

        private void ApplyMessageText()
        {
            int deltaHeight = this.Height;

            if (labelBoth.Visible)
                deltaHeight -= labelBoth.Top - 10;
            else
                deltaHeight -= _groupBoxes[Side.Left].Bottom;

            foreach (Side i in Side.Sides)
            {
                _labels[i].Text = _normalMsg[i];
                if (_showDetail && _detailMsg[i] != string.Empty)
                    _labels[i].Text += Environment.NewLine + _detailMsg[i];
            }
            if (_showDetail)
                buttonDetail.Text = GuiStrings.GetString("Caption.Detail") + " <<";
            else
                buttonDetail.Text = GuiStrings.GetString("Caption.Detail") + " >>";

            int labelHeight = Math.Max(GetLabelHeight(labelLeft), GetLabelHeight(labelRight));

            bool bPictureBoxVisible = false;
            foreach (Side i in Side.Sides)
            {
                AdjustLabelSize(_labels[i], labelHeight);
                int enBottom = Math.Max(labelLeft.Bottom, labelRight.Bottom);
                if (_pictureBoxes[i].Visible)
                {
                    _pictureBoxes[i].Top = enBottom + _FieldSpace;
                    bPictureBoxVisible = true;
                }
            }

            foreach (Side i in Side.Sides)
            {
                if (bPictureBoxVisible)
                    _groupBoxes[i].Height = Math.Max(pictureBoxLeft.Bottom, pictureBoxRight.Bottom) + _FieldSpace;
                else
                    _groupBoxes[i].Height = Math.Max(labelLeft.Bottom, labelRight.Bottom) + _FieldSpace;
                // an additional height is required to show cbDoNotShowAgain checkbox
                if (cbDoNotShowAgainLeft.Visible || cbDoNotShowAgainRight.Visible)
                    _groupBoxes[i].Height += cbDoNotShowAgainLeft.Size.Height;
            }
            this.Height = Math.Max(groupBoxLeft.Bottom, groupBoxRight.Bottom) + deltaHeight;
        }

        private void buttonDetail_Click(object sender, System.EventArgs e)
        {
            _showDetail = !_showDetail;
            ApplyMessageText();
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            FALogTraceFormFittingResult(sender as Button);
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            FALogTraceFormFittingResult(sender as Button);
        }

        private void FALogTraceFormFittingResult(Button btn)
        {
#if ! DEBUG
            try
            {
#endif
                if (GuiConfig.LogAllFittingActions)
                {
                    using (SwitchCulture sc = new SwitchCulture(new System.Globalization.CultureInfo("en")))
                    {
                        foreach (Side side in Side.Sides)
                        {
                            if (_normalMsgKey[side].Length > 0 && _normalMsgKey[side] != "Msg.NotRequested")
                            {
                                IDictionary<string, Object> dictPara = new Dictionary<string, Object>();
                                dictPara.Add("Title",this.Text);
                                dictPara.Add("side", side);
                                dictPara.Add("MsgKey",GuiStrings.GetString(_normalMsgKey[side]));
                                if (_results[side] != null)
                                {
                                    if (_results[side].Message != null)
                                        dictPara.Add("Message", GuiStrings.GetString(_results[side].Message));
                                    if (_results[side].DetailMessage != null)
                                        dictPara.Add("DetailMessage", GuiStrings.GetString(_results[side].DetailMessage));
                                }
                                FALogHelper.TraceCommand(this, "", btn, dictPara);
                            }
                        }
                    }
                }
#if ! DEBUG
            }
            catch
            {
            }
#endif
        }

        private void OnActivated(object sender, EventArgs e)
        {
            ControlBox = false;
        }
    }
}
