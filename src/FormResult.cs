/*
 * A dialog that shows a result in one of three layouts, picked by the constructor used: two
 * side-by-side boxes with status text and an icon, plus a line below them; a list panel with a
 * header, numbered data rows and a message; or a simple message with a note. Each constructor
 * builds the controls, sets the caption, and fills in the button texts and dialog results through
 * the same switch. It then fills the controls for its layout and hides the panels that layout does
 * not use. When the form loads, it measures the visible content and sets the form height to fit
 * it. A button click stores the button's result for the Result property and may log the click, and
 * each time the form is activated the chosen default button gets focus.
 */
using System;
using ZalleRo.AppPlatform.Gui;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using System.Collections.Generic;
using System.Text;
using Label = ZalleRo.AppPlatform.Gui.Label;
using Button = ZalleRo.AppPlatform.Gui.Button;
using Panel = ZalleRo.AppPlatform.Gui.Panel;
using GroupBox = ZalleRo.AppPlatform.Gui.GroupBox;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    ///  Form showing a result after Fitting has been completed
    /// </summary>
    public class FormResult : FormDialogBase
    {
        /// <summary>
        /// Field that need to be space on top and bottom
        /// </summary>
        private const int _FieldSpace = 8;
        /// <summary>
        /// Large bold line placed below the two-sided panel. It is hidden on load when its text is
        /// null or empty.
        /// </summary>
        private Label labelText;
        private Button button1;
        private Button button2;
        private Panel panelResult;
        private GroupBox groupBoxRight;
        private Label labelRight;
        private GroupBox groupBoxLeft;
        private Label labelLeft;
        /// <summary>
        /// Set only in the two click handlers. It keeps the enum's default value
        /// (DialogResult.None) if the form closes any other way.
        /// </summary>
        private System.Windows.Forms.DialogResult _dialogResult;
        /// <summary>
        /// Read in FormResult_Activated to decide which button gets focus.
        /// </summary>
        private ResultBoxDefaultButton _defaultButton;
        private Label labelHeader;
        private Label labelMessage;
        /// <summary>
        /// Holds one formatted line per data row in the list layout.
        /// </summary>
        private Label labelHiData;
        private Panel panelListMessageBox;
        private Panel panelSimpleMessageBox;
        private Label labelNote;
        private Label labelIcon;
        private Label labelSimpleMessage;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormResult"/> class.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="leftText">The left text.</param>
        /// <param name="rightText">The right text.</param>
        /// <param name="leftIcon">The left icon.</param>
        /// <param name="rightIcon">The right icon.</param>
        /// <param name="text">The text.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="defaultButton">The default button.</param>
        public FormResult(
            string caption,
            string leftText, string rightText,
            ResultBoxIcon leftIcon, ResultBoxIcon rightIcon,
            string text, ResultBoxButtons buttons,
            ResultBoxDefaultButton defaultButton
            )
        {
            // Must run first: it creates every control used below, and all those fields are null
            // until it returns.
            InitializeComponent();

            _defaultButton = defaultButton;

            Text = caption;

            // Button texts / results
            switch (buttons)
            {
                // With a single button, button1 is centered in the button panel using integer
                // division. For example, a panel 400 wide and a button 80 wide give Left = 200 -
                // 40 = 160. A buttons value that matches none of the four cases leaves both
                // buttons as InitializeComponent set them up.
                case ResultBoxButtons.OK:
                    button1.Text = GuiStrings.GetString("Text.OK");
                    button1.Left = panelDialogButtons.Width / 2 - button1.Width / 2;
                    button1.DialogResult = DialogResult.OK;
                    button2.Visible = false;
                    break;
                case ResultBoxButtons.OKCancel:
                    button1.Text = GuiStrings.GetString("Text.OK");
                    button1.DialogResult = DialogResult.OK;
                    button2.Text = GuiStrings.GetString("Text.Cancel");
                    button2.DialogResult = DialogResult.Cancel;
                    // Makes the Esc key act on button2, so its Cancel result is used. Only
                    // OKCancel and RetryCancel assign a CancelButton; YesNo does not.
                    CancelButton = button2;
                    break;
                case ResultBoxButtons.YesNo:
                    button1.Text = GuiStrings.GetString("Text.Yes");
                    button1.DialogResult = DialogResult.Yes;
                    button2.Text = GuiStrings.GetString("Text.No");
                    button2.DialogResult = DialogResult.No;
                    break;
                case ResultBoxButtons.RetryCancel:
                    button1.Text = GuiStrings.GetString("Text.Retry");
                    button1.DialogResult = DialogResult.Retry;
                    button2.Text = GuiStrings.GetString("Text.Cancel");
                    button2.DialogResult = DialogResult.Cancel;
                    CancelButton = button2;
                    break;
            } // button texts

            // Text
            labelText.Text = text;

            // Init the boxes
            InitControls(groupBoxLeft, labelLeft, leftText, leftIcon, Side.Left);
            // Side is cast to int inside InitControls to pick the side color. Each box is filled
            // on its own, so one side can be grayed out while the other shows a result.
            InitControls(groupBoxRight, labelRight, rightText, rightIcon, Side.Right);
        }


        //BugId: TT13337
        //Method added to display a message form with data after doing Hi function by passing viewmodel data
        /// <summary>
        /// Initializes a new instance of the <see cref="FormResult"/> class.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="headerText">The header text.</param>
        /// <param name="data">The data.</param>
        /// <param name="messageText">The message text.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="defaultButton">The default button.</param>
        public FormResult(
            string caption, string headerText, List<string[]> data, string messageText, ResultBoxButtons buttons, ResultBoxDefaultButton defaultButton)
        {
            // Same button setup as the two-sided constructor, followed by the list layout.
            InitializeComponent();

            _defaultButton = defaultButton;

            Text = caption;

            // Button texts / results
            switch (buttons)
            {
                case ResultBoxButtons.OK:
                    button1.Text = GuiStrings.GetString("Text.OK");
                    button1.Left = panelDialogButtons.Width / 2 - button1.Width / 2;
                    button1.DialogResult = DialogResult.OK;
                    button2.Visible = false;
                    break;
                case ResultBoxButtons.OKCancel:
                    button1.Text = GuiStrings.GetString("Text.OK");
                    button1.DialogResult = DialogResult.OK;
                    button2.Text = GuiStrings.GetString("Text.Cancel");
                    button2.DialogResult = DialogResult.Cancel;
                    CancelButton = button2;
                    break;
                case ResultBoxButtons.YesNo:
                    button1.Text = GuiStrings.GetString("Text.Yes");
                    button1.DialogResult = DialogResult.Yes;
                    button2.Text = GuiStrings.GetString("Text.No");
                    button2.DialogResult = DialogResult.No;
                    break;
                case ResultBoxButtons.RetryCancel:
                    button1.Text = GuiStrings.GetString("Text.Retry");
                    button1.DialogResult = DialogResult.Retry;
                    button2.Text = GuiStrings.GetString("Text.Cancel");
                    button2.DialogResult = DialogResult.Cancel;
                    CancelButton = button2;
                    break;
            } // button texts
            // Hiding the two-sided panel makes FormResult_Load take its list branch. Emptying
            // labelText makes Load hide that label.
            panelResult.Visible = false;
            //Hide Label text and Display Panel Following
               labelText.Text = string.Empty;
            panelListMessageBox.Visible = true;
               labelHeader.Text = headerText;
               StringBuilder dataBuilder = new StringBuilder();
               // Each row must hold at least three strings: number, text and a value in brackets.
               // For example, {"1", "Left", "OK"} becomes "1.  Left (OK)". A shorter row throws
               // IndexOutOfRangeException, and a null list throws NullReferenceException.
               foreach (String[] value in data)
               {
                   dataBuilder.AppendLine(string.Format("{0}.  {1} ({2})",value[0],value[1],value[2]));
               }
               // AppendLine leaves a trailing line break after the last row, and that line counts
               // in the label's text height.
               labelHiData.Text = dataBuilder.ToString();
               labelMessage.Text = messageText;
        }

        //This method is overloaded from the one that using 2 sides to communcate information
        //In this dialog you send simple message and the note bellow it
        public FormResult(
            string caption,  string messageText, string messageNote,
            Image icon, ResultBoxButtons buttons,
            ResultBoxDefaultButton defaultButton
            )
        {
            // Same button setup as the other constructors, followed by the simple message layout.
            InitializeComponent();

            _defaultButton = defaultButton;

            Text = caption;

            // Button texts / results
            switch (buttons)
            {
                case ResultBoxButtons.OK:
                    button1.Text = GuiStrings.GetString("Text.OK");
                    button1.Left = panelDialogButtons.Width / 2 - button1.Width / 2;
                    button1.DialogResult = DialogResult.OK;
                    button2.Visible = false;
                    break;
                case ResultBoxButtons.OKCancel:
                    button1.Text = GuiStrings.GetString("Text.OK");
                    button1.DialogResult = DialogResult.OK;
                    button2.Text = GuiStrings.GetString("Text.Cancel");
                    button2.DialogResult = DialogResult.Cancel;
                    CancelButton = button2;
                    break;
                case ResultBoxButtons.YesNo:
                    button1.Text = GuiStrings.GetString("Text.Yes");
                    button1.DialogResult = DialogResult.Yes;
                    button2.Text = GuiStrings.GetString("Text.No");
                    button2.DialogResult = DialogResult.No;
                    break;
                case ResultBoxButtons.RetryCancel:
                    button1.Text = GuiStrings.GetString("Text.Retry");
                    button1.DialogResult = DialogResult.Retry;
                    button2.Text = GuiStrings.GetString("Text.Cancel");
                    button2.DialogResult = DialogResult.Cancel;
                    CancelButton = button2;
                    break;
            } // button texts
            // Both other panels are hidden here, so FormResult_Load falls through to its final
            // branch, which sizes panelSimpleMessageBox.
            panelResult.Visible = false;
            //Hide Label text and Display Panel Following
            labelText.Text = string.Empty;
            panelListMessageBox.Visible = false;
            panelSimpleMessageBox.Visible = true;
            labelSimpleMessage.Text = messageText;
            // An empty note makes Load shrink the panel to end just below the message.
            labelNote.Text = messageNote;

           
        }

        /// <summary>
        /// Used as Suise Army Knife to initialize any possible situation
        /// </summary>
        /// <param name="container"> Container, that support setting the Gui's Style </param>
        /// <param name="label"> Container's label</param>
        /// <param name="text"> A string that we will put into the label </param>
        /// <param name="icon"> An icon presented what is the text inside the message </param>
        /// <param name="side"> Current side (left or right) </param>
        private void InitControls(GroupBox container, Label label, string text, ResultBoxIcon icon, Side side)
        {
            // Null, empty, or equal to the localized "Msg.NotRequested" string all mean the side
            // was not requested. The box is then disabled and drawn in gray, and no icon is shown.
            if (text == null || text == "" || text == GuiStrings.GetString("Msg.NotRequested"))
            {
                // Not requested -> gray
                container.Enabled = false;
                container.ResetBorderColor();
                container.TextColor = Color.Gray;

                // Text
                label.Text = text;
                // The gray text is still shown, so a "not requested" message stays readable.
                label.ForeColor = Color.Gray;

                // Icon
                label.Image = null;
            }
            else
            {
                // Text
                label.Text = text;

                // Side Color
                container.TextColor = container.BorderColor = SideColor.Get((int)side);

                // Icon
                switch (icon)
                {
                    // Icons are loaded at size 16. Any other ResultBoxIcon value leaves
                    // label.Image as the designer set it.
                    case ResultBoxIcon.Check:
                        label.Image = Images.GetImage(16, Images.Names.Hearing_iscs);
                        break;
                    case ResultBoxIcon.Error:
                        label.Image = Images.GetImage(16, Images.Names.StatusRejected);
                        break;
                    case ResultBoxIcon.Warning:
                        label.Image = Images.GetImage(16, Images.Names.StatusWarning);
                        break;
                    case ResultBoxIcon.None:
                        label.Image = null;
                        break;
                }
            }
        }

        /// <summary>
        /// Gets the result.
        /// </summary>
        /// <value>The result.</value>
        public System.Windows.Forms.DialogResult Result 
        {
            // Reflects only which of the two buttons was clicked last.
            get { return _dialogResult; }
        }

        /// <summary>
        /// Handles the Click event of the button1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void button1_Click(object sender, EventArgs e)
        {
            // Stores the result before logging, so a failure while logging cannot lose the result.
            _dialogResult = button1.DialogResult;
            FALogButtonClick(sender);
        }

        /// <summary>
        /// Handles the Click event of the button2 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void button2_Click(object sender, EventArgs e)
        {
            _dialogResult = button2.DialogResult;
            FALogButtonClick(sender);
        }

        /// <summary>
        /// Log button click (used FA logging).
        /// </summary>
        /// <param name="sender">The sender.</param>
        private void FALogButtonClick(object sender)
        {
            // The empty catch swallows any exception from reading the config or from the logging
            // helper, so a click never fails because of logging.
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    List<IpfgFittingLogging.TraceParam> traceParams = new List<IpfgFittingLogging.TraceParam>();
                    traceParams.Add(new IpfgFittingLogging.TraceParam("Title", this.Text));
                    traceParams.Add(new IpfgFittingLogging.TraceParam("LabelLeft", labelLeft.Text));
                    traceParams.Add(new IpfgFittingLogging.TraceParam("LabelRight", labelRight.Text));
                    traceParams.Add(new IpfgFittingLogging.TraceParam("LabelText", labelText.Text));
                    // The cast expects the sender to be a Control. Since it runs inside the try, a
                    // failed cast is swallowed as well.
                    IpfgFittingLogging.FALogHelper.TraceCommand(IpfgFittingLogging.TraceAction.FormResult, (Control)sender, traceParams);
                }
            }
            catch { }
        }

        /// <summary>
        /// Handles the Activated event of the form.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FormResult_Activated(object sender, EventArgs e)
        {
            // Activated fires on every activation, not just the first, so focus goes back to the
            // default button whenever the dialog regains activation. Other enum values leave focus
            // unchanged.
            switch (_defaultButton)
            {
                case ResultBoxDefaultButton.Button1:
                    button1.Focus();
                    break;
                case ResultBoxDefaultButton.Button2:
                    button2.Focus();
                    break;
            }
        }

        /// <summary>
        /// Calculates the width.
        /// </summary>
        /// <param name="button">The button.</param>
        /// <param name="maxWidth">The max width.</param>
        /// <returns>system.int32</returns>
        private int GetButtonWidth(ZalleRo.AppPlatform.Gui.Button button, int maxWidth)
        {
            // The 40 pixels are taken off the measuring width and added back as padding. For
            // example, maxWidth 200 measures within 160; text 90.4 wide gives 130.
            using (Graphics g = this.CreateGraphics())
            {
                SizeF s = g.MeasureString(button.Text, button.Font, maxWidth - 40);
                return (int)Math.Round(s.Width + 40);
            }
        }

        /// <summary>
        /// Get Size of Label.
        /// </summary>
        /// <param name="label">The Label.</param>
        /// <returns>system.int32</returns>
        private int GetLabelSize(Label label)
        {
            int retVal;
       
            using (Graphics g = this.CreateGraphics())
            {
                // Measures the wrapped text within the label width minus 22, then adds half a line
                // height as margin. For example, two lines of a 15-pixel font give 30 + 7.5 =
                // 37.5, which Math.Round rounds to even, giving 38.
                retVal = (int)Math.Round(
                    g.MeasureString(
                        label.Text,
                        label.Font,
                        label.Width - 22,
                        StringFormat.GenericDefault
                    ).Height
                    + label.Font.GetHeight(g) / 2
              );
            }

            return retVal;
        }

        /// <summary>
        /// Ajust the size of a label according with the text lengh in and the label size.
        /// </summary>
        /// <param name="label">The Label.</param>
        private void AdjustLabelSize(Label label)
        {
            // An empty label collapses to height 0, so it takes no space in the layout.
            if (label.Text == null || label.Text == string.Empty)
            {
                label.Height = 0;
            }
            else
            {
                int actualHight = label.Height;
                // The label only ever grows: the result of the measurement is used only when it
                // exceeds the current height.
                label.Height = Math.Max(actualHight, GetLabelSize(label));
            }
        }

        /// <summary>
        /// Ajust the size of the labels inside the panel result.
        /// </summary>
        private void AdjustLabelResult()
        {
            Label[] sideLabels = new Label[] { labelLeft, labelRight };
            // Compares the shorter of the two current label heights with the taller of the two
            // measured needs. For example, heights 40 and 50 with needs 35 and 62 give 62 - 40 =
            // 22.
            int actualHight = Math.Min(sideLabels[(int)Side.Left].Height, sideLabels[(int)Side.Right].Height);
            int desirableHight = Math.Max(GetLabelSize(sideLabels[(int)Side.Left]), GetLabelSize(sideLabels[(int)Side.Right]));
            int heightDifference = desirableHight - actualHight;

            // The panel only grows; a zero or negative difference leaves it unchanged.
            if (heightDifference > 0)
            {
                panelResult.Height += heightDifference;
            }
        }

        /// <summary>
        /// Handles the Load event of the form.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FormResult_Load(object sender, EventArgs e)
        {
            // Layout is suspended so that the size and position changes below are applied in a
            // single pass at ResumeLayout.
            this.SuspendLayout();

            // Taken before any resizing, this is the height of the button area from its top to the
            // form bottom. It is added back at the end so that area keeps its height.
            int panelDialogButtonsHeight = Height - panelDialogButtons.Top;
            // Runs for every layout, even when panelResult is hidden; it only changes that panel's
            // height.
            AdjustLabelResult();
            int buttomPoint = 0;
            if (panelResult.Visible)
            {
                // The two-sided layout ends at the bottom of panelResult unless labelText follows
                // it.
                buttomPoint = panelResult.Bottom;
            }
            else if (panelListMessageBox.Visible)
            {
                //BugID:TT13337:Align header and message at left coordinates
                labelMessage.Location = new Point(labelHeader.Location.X,labelHiData.Bottom+10);
                //Make the size of the panel fit its content
                panelListMessageBox.Height = labelMessage.Bottom + 15;
                // The panel height is the message bottom plus 15 pixels of margin, which places
                // the buttons under the message.
                buttomPoint = panelListMessageBox.Bottom;
            }
            else
            {
                //If the message note is empty adjust panelSimpleMessageBox height to contain just the message
                if (labelNote.Text == string.Empty)
                {
                    //Make the size of the panel fit its content
                    panelSimpleMessageBox.Height = labelSimpleMessage.Bottom + 15;
                }
                else
                {
                    //Make the size of the panel fit its content
                    panelSimpleMessageBox.Height = labelNote.Bottom + 15;
                }
       
                // Reached when neither of the other panels is visible, which is the simple message
                // layout.
                buttomPoint = panelSimpleMessageBox.Bottom;
            }
            // Only the two-sided constructor leaves text here. The label is placed at
            // panelResult.Bottom, and its bottom then becomes the content end.
            if (labelText.Text != null && labelText.Text != "")
            {
                AdjustLabelSize(labelText);
                labelText.Top = panelResult.Bottom;
                buttomPoint = labelText.Bottom;
            }
            else
            {
                // Hiding the empty label keeps it from covering the panel above when the form
                // shrinks.
                labelText.Hide();
            }

            // Adjust the form to is new dimentions.
            Height = buttomPoint + panelDialogButtonsHeight;

            // Passing true applies the pending layout right away with the new height.
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Method to dispose resources used by this form
        /// </summary>
        /// <param name="disposing">bool param to say if resources should be disposed or not</param>
        protected override void Dispose(bool disposing)
        {
            // Adds no cleanup of its own; disposal is handled by the base class.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Most sizes, positions and texts come from the form's resource file through
        /// ApplyResources. panelDialogButtons is not created here; it comes from the base form. The
        /// Load and Activated handlers are wired at the end, and SetChildIndex sets the z-order of
        /// the panels.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResult));
            this.button1 = new ZalleRo.AppPlatform.Gui.Button();
            this.button2 = new ZalleRo.AppPlatform.Gui.Button();
            this.labelText = new ZalleRo.AppPlatform.Gui.Label();
            this.panelResult = new ZalleRo.AppPlatform.Gui.Panel();
            this.groupBoxRight = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.labelRight = new ZalleRo.AppPlatform.Gui.Label();
            this.groupBoxLeft = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.labelLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.labelHeader = new ZalleRo.AppPlatform.Gui.Label();
            this.labelMessage = new ZalleRo.AppPlatform.Gui.Label();
            this.labelHiData = new ZalleRo.AppPlatform.Gui.Label();
            this.panelListMessageBox = new ZalleRo.AppPlatform.Gui.Panel();
            this.panelSimpleMessageBox = new ZalleRo.AppPlatform.Gui.Panel();
            this.labelNote = new ZalleRo.AppPlatform.Gui.Label();
            this.labelIcon = new ZalleRo.AppPlatform.Gui.Label();
            this.labelSimpleMessage = new ZalleRo.AppPlatform.Gui.Label();
            this.panelDialogButtons.SuspendLayout();
            this.panelResult.SuspendLayout();
            this.groupBoxRight.SuspendLayout();
            this.groupBoxLeft.SuspendLayout();
            this.panelListMessageBox.SuspendLayout();
            this.panelSimpleMessageBox.SuspendLayout();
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
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.BorderSize = 3;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // labelText
            // 
            resources.ApplyResources(this.labelText, "labelText");
            this.labelText.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Large;
            this.labelText.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelText.Image = null;
            this.labelText.Name = "labelText";
            // 
            // panelResult
            // 
            resources.ApplyResources(this.panelResult, "panelResult");
            this.panelResult.Controls.Add(this.groupBoxRight);
            this.panelResult.Controls.Add(this.groupBoxLeft);
            this.panelResult.EdgeSize = new System.Drawing.Size(1, 1);
            this.panelResult.Name = "panelResult";
            // 
            // groupBoxRight
            // 
            resources.ApplyResources(this.groupBoxRight, "groupBoxRight");
            this.groupBoxRight.BorderColor = System.Drawing.Color.LightGray;
            this.groupBoxRight.BorderSize = 1;
            this.groupBoxRight.Controls.Add(this.labelRight);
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
            resources.ApplyResources(this.groupBoxLeft, "groupBoxLeft");
            this.groupBoxLeft.BorderSize = 1;
            this.groupBoxLeft.Controls.Add(this.labelLeft);
            this.groupBoxLeft.Name = "groupBoxLeft";
            this.groupBoxLeft.TabStop = false;
            // 
            // labelLeft
            // 
            resources.ApplyResources(this.labelLeft, "labelLeft");
            this.labelLeft.Name = "labelLeft";
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            this.labelHeader.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Large;
            this.labelHeader.Image = null;
            this.labelHeader.Name = "labelHeader";
            // 
            // labelMessage
            // 
            resources.ApplyResources(this.labelMessage, "labelMessage");
            this.labelMessage.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Large;
            this.labelMessage.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelMessage.Image = null;
            this.labelMessage.MinimumSize = new System.Drawing.Size(465, 46);
            this.labelMessage.Name = "labelMessage";
            // 
            // labelHiData
            // 
            resources.ApplyResources(this.labelHiData, "labelHiData");
            this.labelHiData.BorderSize = 2;
            this.labelHiData.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Large;
            this.labelHiData.Image = null;
            this.labelHiData.Name = "labelHiData";
            // 
            // panelListMessageBox
            // 
            this.panelListMessageBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelListMessageBox.Controls.Add(this.labelHeader);
            this.panelListMessageBox.Controls.Add(this.labelMessage);
            this.panelListMessageBox.Controls.Add(this.labelHiData);
            resources.ApplyResources(this.panelListMessageBox, "panelListMessageBox");
            this.panelListMessageBox.Name = "panelListMessageBox";
            this.panelListMessageBox.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // panelSimpleMessageBox
            // 
            this.panelSimpleMessageBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelSimpleMessageBox.Controls.Add(this.labelNote);
            this.panelSimpleMessageBox.Controls.Add(this.labelIcon);
            this.panelSimpleMessageBox.Controls.Add(this.labelSimpleMessage);
            resources.ApplyResources(this.panelSimpleMessageBox, "panelSimpleMessageBox");
            this.panelSimpleMessageBox.Name = "panelSimpleMessageBox";
            this.panelSimpleMessageBox.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // labelNote
            // 
            this.labelNote.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelNote.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Large;
            this.labelNote.Image = null;
            resources.ApplyResources(this.labelNote, "labelNote");
            this.labelNote.Name = "labelNote";
            // 
            // labelIcon
            // 
            this.labelIcon.Image = ZalleRo.FittingApp.Fentanix.Properties.Resources.Warning;
            resources.ApplyResources(this.labelIcon, "labelIcon");
            this.labelIcon.Name = "labelIcon";
            // 
            // labelSimpleMessage
            // 
            this.labelSimpleMessage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelSimpleMessage.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Large;
            this.labelSimpleMessage.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelSimpleMessage.Image = null;
            resources.ApplyResources(this.labelSimpleMessage, "labelSimpleMessage");
            this.labelSimpleMessage.Name = "labelSimpleMessage";
            // 
            // FormResult
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelListMessageBox);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.panelResult);
            this.Controls.Add(this.panelSimpleMessageBox);
            this.Name = "FormResult";
            this.Load += new System.EventHandler(this.FormResult_Load);
            this.Activated += new System.EventHandler(this.FormResult_Activated);
            this.Controls.SetChildIndex(this.panelSimpleMessageBox, 0);
            this.Controls.SetChildIndex(this.panelResult, 0);
            this.Controls.SetChildIndex(this.labelText, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.Controls.SetChildIndex(this.panelListMessageBox, 0);
            this.panelDialogButtons.ResumeLayout(false);
            this.panelResult.ResumeLayout(false);
            this.groupBoxRight.ResumeLayout(false);
            this.groupBoxLeft.ResumeLayout(false);
            this.panelListMessageBox.ResumeLayout(false);
            this.panelListMessageBox.PerformLayout();
            this.panelSimpleMessageBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
} // ZalleRo.FittingApp.Fentanix namespace
