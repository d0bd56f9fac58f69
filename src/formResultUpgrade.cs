/*
 * Shows a dialog that reports two results side by side in left and right group boxes, with an
 * optional message and a set of upgrade-related buttons. The constructor picks button texts and
 * results by mode, fills the texts, and colours and decorates each side through InitControls.
 * Layout waits for the Load event, which stacks the result panel, the message and the checkbox
 * from the top and resizes the form so the button panel keeps its height. A button click stores
 * that button's DialogResult for the Result property, and each activation refocuses the chosen
 * default button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix {
    public class FormResultUpgrade : FormDialogBase {

        #region Constants

        /// <summary>
        /// Vertical gap in pixels used between stacked elements and below the result panel.
        /// </summary>
        private const int _FieldSpace = 8;

        #endregion

        #region UI components

        private ZalleRo.AppPlatform.Gui.Label labelText;
        private ZalleRo.AppPlatform.Gui.Button button1;
        private ZalleRo.AppPlatform.Gui.Button button2;
		private ZalleRo.AppPlatform.Gui.Panel panelResult;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxRight;
        private ZalleRo.AppPlatform.Gui.Label labelRight;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxLeft;
        private ZalleRo.AppPlatform.Gui.Label labelLeft;
        private System.ComponentModel.Container components = null;
		private ZalleRo.AppPlatform.Gui.CheckBox checkBoxHideAvailableUpgrade;
        #endregion

        #region Variables

        /// <summary>
        /// Written only by the two click handlers; if the form closes any other way it keeps the
        /// enum default, DialogResult.None.
        /// </summary>
        DialogResult _dialogResult;
        private ResultBoxDefaultButton _defaultButton;

        #endregion

		///<summary>
		/// Defines whether firmware upgrades should be hidden in the future
		///</summary>
		public bool HideUpgradeRecommended
		{
			// The checkbox is shown only in UpgradeRecommended mode; in other modes it stays
			// hidden and keeps its initial state.
			get{ return checkBoxHideAvailableUpgrade.Checked; }
		}

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first because every later step writes to controls it
        /// creates; sizes that depend on other controls are settled later in FormResult_Load.
        /// </summary>
        public FormResultUpgrade(string caption, string leftText, string rightText, ResultBoxIcon leftIcon, ResultBoxIcon rightIcon,
                          string text, ResultBoxUpgradeButtons buttons, ResultBoxDefaultButton defaultButton) {
            // ********************************************************
            // * constructor
            // ********************************************************

            InitializeComponent();

            _defaultButton = defaultButton;

            this.Text = caption;

            // A mode not listed here leaves the button texts as the resources set them.
            switch (buttons) {
                case ResultBoxUpgradeButtons.UpgradeMandatory:
                    button1.Text = GuiStrings.GetString("FirmwareUpgrade.ButtonGoToUpgrade");
                    button1.DialogResult = DialogResult.OK;
                    // Only one button is offered, so its width is fitted to the text, limited by
                    // the room right of its left edge, and ControlBox is turned off to remove the
                    // title-bar buttons.
                    button1.Width = GetButtonWidth(button1, this.Width - button1.Left);
                    button2.Hide();
                    ControlBox = false;
                    break;
                case ResultBoxUpgradeButtons.UpgradeRecommended:
                    button1.Text = GuiStrings.GetString("Text.Yes");
                    button1.DialogResult = DialogResult.OK;
                    button2.Text = GuiStrings.GetString("Text.No");
                    button2.DialogResult = DialogResult.Cancel;
					checkBoxHideAvailableUpgrade.Show();
                    break;
                case ResultBoxUpgradeButtons.UpgradeRequiredForFeature:
                    button1.Text = GuiStrings.GetString("Text.Yes");
                    button1.DialogResult = DialogResult.OK;
                    button2.Text = GuiStrings.GetString("Text.No");
                    button2.DialogResult = DialogResult.Cancel;
                    break;
            }

            // A hidden message label is skipped when FormResult_Load stacks the controls.
            if ((text == null) || (text == string.Empty)) {
                labelText.Hide();
            } else {
                labelText.Text = text;
                // Only the height is fitted to the wrapped text; the width stays as designed.
                labelText.Height = GetLabelSize(labelText);
            }

            InitControls(groupBoxLeft, labelLeft, leftText, leftIcon, Side.Left);
            InitControls(groupBoxRight, labelRight, rightText, rightIcon, Side.Right);
        }

        private void InitControls(ZalleRo.AppPlatform.Gui.GroupBox container, ZalleRo.AppPlatform.Gui.Label label, string text, ResultBoxIcon icon, Side side) {
            // A side counts as absent when its text is null, empty or the localized "not
            // requested" string; it is then greyed and disabled, keeps its text and loses its
            // icon.
            if ((text == null) || (text == "") || (text == GuiStrings.GetString("Msg.NotRequested"))) {
                container.Enabled = false;
                container.ResetBorderColor();
                container.TextColor = Color.Gray;

                label.Text = text;
                label.ForeColor = Color.Gray;
                label.Image = null;
                return;
            }

            label.Text = text;
            // The side's colour is used for both the title text and the border.
            container.TextColor = container.BorderColor = SideColor.Get((int)side);

            // An icon value not listed leaves the label's image unchanged.
            switch (icon) {
                case ResultBoxIcon.Check:
                    label.Image = Images.GetImage(16, Images.Names.Ok16);
                    break;
                case ResultBoxIcon.Error:
                    label.Image = Images.GetImage(16, Images.Names.Error16);
                    break;
                case ResultBoxIcon.Warning:
                    label.Image = Images.GetImage(16, Images.Names.WarningMessage16);
                    break;
                case ResultBoxIcon.None:
                    label.Image = null;
                    break;
            }
        }

        #endregion Constructor

        #region Properties

        public DialogResult Result {
            get { return _dialogResult; }
        }

        #endregion Properties

        #region Event Handling

        private void button1_Click(object sender, EventArgs e) {
            // ********************************************************
            // * button 1 pressed
            // ********************************************************

            _dialogResult = button1.DialogResult;
        }


        private void button2_Click(object sender, EventArgs e) {
            // ********************************************************
            // * button 2 pressed
            // ********************************************************

            _dialogResult = button2.DialogResult;
        }

        /// <summary>
        /// Runs on every activation, so focus returns to the default button whenever the form is
        /// reactivated; other values move no focus.
        /// </summary>
        private void FormResult_Activated(object sender, EventArgs e) {
            switch (_defaultButton) {
                case ResultBoxDefaultButton.Button1:
                    button1.Focus();
                    break;
                case ResultBoxDefaultButton.Button2:
                    button2.Focus();
                    break;
            }
        }

        /// <summary>
        /// Measures the text wrapped at maxWidth minus 40, then adds the 40 pixels back as padding;
        /// text measuring 100 wide gives a button 140 wide.
        /// </summary>
        private int GetButtonWidth(ZalleRo.AppPlatform.Gui.Button button, int maxWidth) {

            using (Graphics g = this.CreateGraphics()) {
                SizeF dim = g.MeasureString(button.Text, button.Font, maxWidth - 40);

                return (int)System.Math.Round(dim.Width + 40);
            }
        }

        /// <summary>
        /// Measures the wrapped height at the label width less 22 and adds half a line of the font;
        /// two lines of a 16-pixel font give about 32 + 8 = 40.
        /// </summary>
        private int GetLabelSize(ZalleRo.AppPlatform.Gui.Label label) {
            int newHeight;

            using (Graphics g = this.CreateGraphics()) {
                newHeight = (int)System.Math.Round(
                    g.MeasureString(label.Text, label.Font, label.Width - 22, StringFormat.GenericDefault).Height
                    + label.Font.GetHeight(g) / 2);
            }

            return newHeight;
        }

        /// <summary>
        /// An empty label collapses to zero height and hides; otherwise the height only grows,
        /// never below the designed height.
        /// </summary>
        private void AdjustLabelSize(ZalleRo.AppPlatform.Gui.Label label)
        {
            if ((label.Text == null) || (label.Text == string.Empty))
            {
                label.Height = 0;
                label.Hide();
            }
            else
            {
                int oldHeight = label.Height;
                label.Height = System.Math.Max(oldHeight, GetLabelSize(label));
            }
        }
        
        /// <summary>
        /// Returns the y-coordinate where the next control should start; the bottom argument is not
        /// read.
        /// </summary>
        private int AdjustLabel(int bottom) {

            ZalleRo.AppPlatform.Gui.Label[] label = new ZalleRo.AppPlatform.Gui.Label[2] { labelLeft, labelRight };
            ZalleRo.AppPlatform.Gui.GroupBox[] container = new ZalleRo.AppPlatform.Gui.GroupBox[2] { groupBoxLeft, groupBoxRight };

            AdjustLabelSize(label[Side.Left]);
            AdjustLabelSize(label[Side.Right]);

            int maxHeight = System.Math.Max(label[Side.Left].Height, label[Side.Right].Height);
            // On a tie the right side is chosen; e.g. left 40 and right 60 picks Right, so both
            // boxes are sized from labelRight.
            Side maxHeigthSide = (label[Side.Left].Height > label[Side.Right].Height) ? Side.Left : Side.Right;

            if (maxHeight > 0) {
                // Both labels share one top so the boxes line up, and this must run before the
                // next line because Bottom reads the new Top.
                label[Side.Left].Top = label[Side.Right].Top = container[(int)maxHeigthSide].Top + 16;
                container[Side.Left].Height = container[Side.Right].Height = label[(int)maxHeigthSide].Bottom + 16;
            } else {
                panelResult.Hide();
                // With both labels empty the panel is hidden and the next control starts just one
                // gap from the top.
                return _FieldSpace;
            }

            // Both boxes now have the same height, so either one's bottom fixes the panel height.
            panelResult.Height = container[(int)maxHeigthSide].Bottom + _FieldSpace;
            return panelResult.Bottom + _FieldSpace;
        }
        private void FormResult_Load(object sender, EventArgs e) {

            // Keeps the height from the button panel's top to the form bottom; e.g. form 300 with
            // the panel at 250 gives 50, and content ending at 180 makes the form 230 high.
            int secFormHeight = this.Height - panelDialogButtons.Top;
            int top;

            top = AdjustLabel(0);

            if (labelText.Visible) {
                labelText.Top = top;
                top = labelText.Bottom + _FieldSpace;
            }
						
			// Visible only in UpgradeRecommended mode, so the other modes take no space for it.
			if(checkBoxHideAvailableUpgrade.Visible)
			{
				checkBoxHideAvailableUpgrade.Top = top;
				top = checkBoxHideAvailableUpgrade.Bottom + _FieldSpace;
			}
            this.Height = top + secFormHeight;

            // Performs layout at once with the new positions and form height.
            this.ResumeLayout(true);
        }
        #endregion Event Handling

        #region Initialisation

        /// <summary>
        /// Disposes the components container when disposing; the base class handles the rest.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // ********************************************************
            // * clean up resources
            // ********************************************************

            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion Initialisation

        #region Component Designer generated code
        /// <summary>
        /// Positions, sizes and texts come from the resources; each SetChildIndex to 0 brings a
        /// control to the front, so panelDialogButtons, set last, ends up frontmost.
        /// </summary>
        private void InitializeComponent() {
            // ********************************************************
            // * as created by designer
            // ********************************************************

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResultUpgrade));
            this.button1 = new ZalleRo.AppPlatform.Gui.Button();
            this.button2 = new ZalleRo.AppPlatform.Gui.Button();
            this.labelText = new ZalleRo.AppPlatform.Gui.Label();
            this.panelResult = new ZalleRo.AppPlatform.Gui.Panel();
            this.groupBoxRight = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.labelRight = new ZalleRo.AppPlatform.Gui.Label();
            this.groupBoxLeft = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.labelLeft = new ZalleRo.AppPlatform.Gui.Label();
			this.checkBoxHideAvailableUpgrade = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.panelDialogButtons.SuspendLayout();
            this.panelResult.SuspendLayout();
            this.groupBoxRight.SuspendLayout();
            this.groupBoxLeft.SuspendLayout();
            this.SuspendLayout();
			// 
			// panelDialogButtons
			// 
			this.panelDialogButtons.Controls.Add(this.button2);
			this.panelDialogButtons.Controls.Add(this.button1);
			resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
			this.panelDialogButtons.Controls.SetChildIndex(this.button1, 0);
			this.panelDialogButtons.Controls.SetChildIndex(this.button2, 0);
			// 
			// button1
			// 
			this.button1.Border3DColor = System.Drawing.Color.White;
			this.button1.BorderSize = 3;
			this.button1.BuddyButton = null;
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.BorderSize = 3;
			this.button2.BuddyButton = null;
			resources.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// labelText
			// 
			this.labelText.FontStyle = System.Drawing.FontStyle.Bold;
			resources.ApplyResources(this.labelText, "labelText");
			this.labelText.Name = "labelText";
			// 
			// panelResult
			// 
			this.panelResult.Controls.Add(this.groupBoxRight);
			this.panelResult.Controls.Add(this.groupBoxLeft);
			this.panelResult.EdgeSize = new System.Drawing.Size(1, 1);
			resources.ApplyResources(this.panelResult, "panelResult");
			this.panelResult.Name = "panelResult";
			// 
			// groupBoxRight
			// 
			this.groupBoxRight.BorderColor = System.Drawing.Color.LightGray;
			this.groupBoxRight.BorderSize = 1;
			this.groupBoxRight.Controls.Add(this.labelRight);
			resources.ApplyResources(this.groupBoxRight, "groupBoxRight");
			this.groupBoxRight.Name = "groupBoxRight";
			this.groupBoxRight.TabStop = false;
			// 
			// labelRight
			// 
			resources.ApplyResources(this.labelRight, "labelRight");
			this.labelRight.Name = "labelRight";
			// 
			// groupBoxLeft
			// 
			this.groupBoxLeft.BorderSize = 1;
			this.groupBoxLeft.Controls.Add(this.labelLeft);
			resources.ApplyResources(this.groupBoxLeft, "groupBoxLeft");
			this.groupBoxLeft.Name = "groupBoxLeft";
			this.groupBoxLeft.TabStop = false;
			// 
			// labelLeft
			// 
			resources.ApplyResources(this.labelLeft, "labelLeft");
			this.labelLeft.Name = "labelLeft";
			// 
			// checkBoxHideAvailableUpgrade
			// 
			resources.ApplyResources(this.checkBoxHideAvailableUpgrade, "checkBoxHideAvailableUpgrade");
			this.checkBoxHideAvailableUpgrade.Name = "checkBoxHideAvailableUpgrade";
			// 
			// FormResultUpgrade
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.checkBoxHideAvailableUpgrade);
			this.Controls.Add(this.panelResult);
			this.Controls.Add(this.labelText);
			this.Name = "FormResultUpgrade";
			this.Activated += new System.EventHandler(this.FormResult_Activated);
			this.Load += new System.EventHandler(this.FormResult_Load);
			this.Controls.SetChildIndex(this.labelText, 0);
			this.Controls.SetChildIndex(this.panelResult, 0);
			this.Controls.SetChildIndex(this.checkBoxHideAvailableUpgrade, 0);
			this.Controls.SetChildIndex(this.panelDialogButtons, 0);
			this.panelDialogButtons.ResumeLayout(false);
			this.panelResult.ResumeLayout(false);
			this.groupBoxRight.ResumeLayout(false);
			this.groupBoxLeft.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion Component Designer generated code
    }
}
