/*
 * Runs a follow-up screen whose table layout holds a data logging button and up to three command
 * buttons, each centred in a captioned panel. The constructor and OnReloading call InitControls,
 * which adds or removes the optional third-row columns according to GuiOption flags and picks the
 * data logging icon. OnOpened and OnReloading then call InitDataLoggingButton, which starts or
 * stops a blinking highlight depending on whether logging data is waiting. The blink is a 100 ms
 * WinForms timer that steps the button colour in UpdateDataLoggingButton;
 * StopBlinkDataLoggingButton restores the idle look on click and on closing. The program options,
 * AutoPilot and STT buttons are bound to commands through trigger items added in the constructor
 * and removed in Dispose.
 */
using System;
using ZalleRo.AppFramework;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using System.Threading;
using System.Collections.Generic;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
    /// Summary description for FormFollowUp.
	/// </summary>
	public class FormFollowUp : FormBase
	{
        #region components

        private TableControl tableControl1;
        private CaptionPanel captionPanelSTT;
        private CaptionPanel captionPanelProgramOptions;
        private RowControl rowControl1;
        private RowControl rowControl2;
        private ColumnControl columnControl1;
        private ColumnControl columnControl3;
        private RowControl rowControl3;
        private ColumnControl columnControl4;
        private ColumnControl columnControl8;
        private ColumnControl columnControlSTT;
        private ColumnControl columnControlProgramOptions;
        private CaptionPanel captionPanelAutoPilot;
        private CaptionPanel captionPanelDataLogging;
        private ColumnControl columnControlDataLogging;
        private RoundButton buttonDataLogging;
        private RowControl rowControl4;
        private RoundButton buttonAutoPilot;
        private RoundButton buttonSTT;
        private RoundButton buttonProgramOptions;
        private ZalleRo.AppPlatform.Gui.Label labelUPLApplied;
        private ColumnControl columnControlAutoPilot;
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Blink timer, null until StartBlinkDataLoggingButton first creates it; Dispose releases
        /// it.
        /// </summary>
        private System.Windows.Forms.Timer _blinkerDataLogging;
        /// <summary>
        /// Margin in pixels between a panel's body and its centred button; ScaleControl rescales
        /// it.
        /// </summary>
        private int _buttonPadding = 8;
        /// <summary>
        /// Per-tick colour steps for the blink. UpdateDataLoggingButton rewrites both signs, so
        /// starting from LightGray these initial values only affect the bound checks of the very
        /// first tick.
        /// </summary>
        private int _deltaColorR = 4;
        private int _deltaColorB = -4;


        #endregion components

        /// <summary>
        /// Initializes a new instance of the <see cref="FormFollowUp"/> class.
        /// </summary>
        public FormFollowUp()
		{
			// The controls must exist before InitControls rearranges them and before
			// AddTriggerItems binds the buttons.
			InitializeComponent();
            InitControls();
            AddTriggerItems();
		}

        private void InitControls()
        {

            // The Contains checks let InitControls run again on every reload without inserting a
            // column twice; index 1 is directly after the left spacer column.
            if (GuiOption.HasAutoPilotPreferences)
            {
                if (!rowControl3.Columns.Contains(columnControlAutoPilot))
                {
                    rowControl3.Columns.Insert(1, columnControlAutoPilot);
                }
            }
            else
            {
                if (rowControl3.Columns.Contains(columnControlAutoPilot))
                {
                    rowControl3.Columns.Remove(columnControlAutoPilot);
                }
            }

            if (GuiOption.STTAvailable)
            {

                if (!rowControl3.Columns.Contains(columnControlSTT))
                {
                    // Puts the STT column right after the AutoPilot column.
                    rowControl3.Columns.Insert(rowControl3.Columns.IndexOf(columnControlAutoPilot) + 1, columnControlSTT); 
                }
            }
            else
            { 
                if (rowControl3.Columns.Contains(columnControlSTT))
                {
                    rowControl3.Columns.Remove(columnControlSTT);
                }
            }

            if (!GuiOption.HasAutoPilotPreferences && !GuiOption.STTAvailable)
            {
                // With only the program options column left, row 3's 7 percent outer columns take
                // the 25 percent widths of row 2's outer columns, so both rows split their width
                // the same way.
                columnControl4.WidthPercent = this.columnControl1.WidthPercent;
                columnControl8.WidthPercent = this.columnControl3.WidthPercent;
            }

            captionPanelAutoPilot.Text = GuiOption.StringAutoPilotPreferences;
            labelUPLApplied.Visible = false;

            // The icon reflects the learning state; StartBlinkDataLoggingButton uses the same flag
            // to show labelUPLApplied.
            if(FittingTools.GetCurrentFitting(Side.Both).DataLoggingInterface.LearningEnabled)
            {
                buttonDataLogging.Image = GuiTools.GetImage("Images200.picto_datalog_learning.png");
            }
            else
            { 
                buttonDataLogging.Image = GuiTools.GetImage("Images200.picto_datalog.png");
            }


            // Recentres the buttons because columns may have changed; Resize itself only fires
            // when the form size changes.
            FormFollowUp_Resize(this, null);
        }


        private void InitDataLoggingButton()
        {
            // Called from OnOpened and OnReloading rather than the constructor; the blink methods
            // act only while this form is the manager's current form.
            if (FittingUtils.GetCurrentFitting(Side.Both).DataLoggingInterface.IsDataLoggingSupported)
            {
                IWorkflowContext context = CommonData.FacadeRoot.PrepareWorkflow(TaskGroupDefinition.FollowUpFitting,
                    Side.Both,
                    false,
                    false);

                // Blinks only while logging data exists and has not yet been displayed; otherwise
                // any running blink is stopped.
                if (DataLoggingTools.HasHILoggingData(context) && !DataLoggingTools.LoggingDataDisplayed)
                {
                    this.StartBlinkDataLoggingButton();
                }
                else
                {
                    StopBlinkDataLoggingButton();
                }                
            }
            else
            {
                // Without data logging support the button is disabled and no blink starts.
                this.buttonDataLogging.Enabled = false;
            }
        }

        private void StartBlinkDataLoggingButton()
        {
            // The null check keeps a second call from creating a second timer.
            if (_blinkerDataLogging == null && MainFormManager.Instance.CurrentForm == this)
            {
                captionPanelDataLogging.Text = GuiStrings.GetString("Caption.LoggingDataAvailable");
                captionPanelDataLogging.TextBackColor = Color.DarkOrange;
                if(FittingTools.GetCurrentFitting(Side.Both).DataLoggingInterface.LearningEnabled)
                {                
                    labelUPLApplied.Visible = true;
                    // Places the label just under the caption strip (TextHeight is 20 in the
                    // designer) and matches its orange background.
                    labelUPLApplied.Top = captionPanelDataLogging.TextHeight;
                    labelUPLApplied.BackColor = captionPanelDataLogging.TextBackColor;
                }
                // The first colour step happens at once. After that it repeats every 100 ms.
                // Mono's controls can't be changed from a pool thread (its double buffer's region and X11 driver aren't thread-safe): the steps run on this thread's timer
                _blinkerDataLogging = new System.Windows.Forms.Timer();
                _blinkerDataLogging.Interval = 100;
                _blinkerDataLogging.Tick += delegate { UpdateDataLoggingButton(null); };
                _blinkerDataLogging.Start();
                UpdateDataLoggingButton(null);
            }
        }

        private void StopBlinkDataLoggingButton()
        {
            // Does nothing unless a timer was created and this form is current.
            if (_blinkerDataLogging != null && MainFormManager.Instance.CurrentForm == this)
            {
                _blinkerDataLogging.Stop();
                captionPanelDataLogging.Text = GuiStrings.GetString("Caption.DataLogging");
                captionPanelDataLogging.ResetTextBackColor();
                // LightGray is the colour the blink cycle starts from, as traced in
                // UpdateDataLoggingButton.
                buttonDataLogging.BackColor = Color.LightGray;
                labelUPLApplied.Visible = false;
            }
        }

        private void UpdateDataLoggingButton(object state)
        {
            // Runs every 100 ms. Green stays at 212 while red and blue
            // swing in opposite directions. Starting from LightGray (211,211,211), each tick adds
            // 4 to red and takes 6 from blue. After ten ticks red is 251 and blue is 151, which
            // hits the first bound and reverses the direction.
            if (buttonDataLogging.BackColor.R >= 255 - Math.Abs(_deltaColorR)
                || buttonDataLogging.BackColor.B < 150 + Math.Abs(_deltaColorB))
            {
                // Upper turn: from R 251 and B 151 the next tick gives 247 and 157.
                _deltaColorR = -4;
                _deltaColorB = 6;
            }
            if (buttonDataLogging.BackColor.R < 211 + Math.Abs(_deltaColorR)
                || buttonDataLogging.BackColor.B > 211 - Math.Abs(_deltaColorB))
            {
                // Lower turn: at R 211 red is under 215, so the direction flips back to +4/-6.
                // This also fires on the first tick from LightGray and overrides the initial field
                // values.
                _deltaColorR = 4;
                _deltaColorB = -6;
            }
            // With these turns R stays within 211–251 and B within 151–211, inside the 0–255 range
            // Color.FromArgb accepts.
            this.buttonDataLogging.BackColor = Color.FromArgb(this.buttonDataLogging.BackColor.R + _deltaColorR,
                212,
                this.buttonDataLogging.BackColor.B + _deltaColorB);
        }

        private void AddTriggerItems()
        {
            // These three buttons have no click handlers here; they act through their command
            // bindings.
            Commands.AddTriggerItem(Commands.CmdProgramOptions, this.buttonProgramOptions);
            Commands.AddTriggerItem(Commands.CmdAutoPilotPreferences, this.buttonAutoPilot);
            Commands.AddTriggerItem(Commands.CmdSTTInitialFollowUp, this.buttonSTT);
        }

        private void RemoveTriggerItems()
        {
            // Must mirror AddTriggerItems item for item so no binding outlives the form.
            Commands.RemoveTriggerItem(Commands.CmdProgramOptions, this.buttonProgramOptions);
            Commands.RemoveTriggerItem(Commands.CmdAutoPilotPreferences, this.buttonAutoPilot);
            Commands.RemoveTriggerItem(Commands.CmdSTTInitialFollowUp, this.buttonSTT);
        }
		

        #region event functions

        /// <summary>
        /// Raises the <see cref="E:Closing"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The stop takes effect only if this form is still the manager's current form at this
            // point.
            StopBlinkDataLoggingButton();
            base.OnClosing(e);
        }

        #endregion event functions


        /// <summary>
        /// Scales the control.
        /// </summary>
        /// <param name="factor">The factor.</param>
        /// <param name="specified">The specified.</param>
        protected override void ScaleControl(System.Drawing.SizeF factor, System.Windows.Forms.BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);

            float factorWidth;

            factorWidth = factor.Width;

            // For example, a width factor of 1.5 turns 8 into 12. Each further call multiplies the
            // current value again.
            this._buttonPadding = (int)Math.Round(this._buttonPadding * factorWidth);
        }

        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);
            // Runs after base.OnOpened, once the form has been opened.
            this.InitDataLoggingButton();
        }

        protected override void OnReloading(EventArgs e)
        {
            base.OnReloading(e);
            // The fade ends when the using block disposes it, after columns and the blink state
            // are rebuilt.
            using (ScreenFade.Show(this))
            {
                this.InitControls();
                this.InitDataLoggingButton();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unbinds the command buttons before the controls are disposed.
                RemoveTriggerItems();
                // The blink timer is not in components, so it is released here.
                if (_blinkerDataLogging != null)
                {
                    _blinkerDataLogging.Dispose();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Private Functions

        
        private void buttonDataLogging_Click(object sender, EventArgs e)
        {
            // Stopping first ends the alert as soon as the user asks for the data.
            this.StopBlinkDataLoggingButton();
            DataLoggingHelper dlHelper = null;
            try
            {
                dlHelper = DataLoggingTools.CheckDataLogging();
                this.FALogDataLogging(dlHelper);
                // A null helper skips the dialog; FALogDataLogging also skips tracing for null.
                if (dlHelper != null)
                {
                    DataLoggingTools.ShowDataLoggingDialog(dlHelper);
                }
            }
            catch (Exception ex)
            {
                // Any failure is reported through ShowResult with the caught exception's
                // InnerException as the cause, for the sides that are currently active.
                FittingTools.ShowResult(new ChinookBaseException(GuiStrings.GetString("Msg.DecompressHIError"), ex.InnerException,
                        new object[] { }), FittingTools.ActiveSides.ToSide(), "Command.ReadFromHi");
            } 
        }

        ///<summary>
        /// Writes FittingApplication logging when DataLogging was hit
        ///</summary>
        private void FALogDataLogging(DataLoggingHelper dlHelper)
        {
            try
            {
                // Traces only when all fitting actions are logged; the helper's DataSource is
                // recorded as one parameter. The empty catch keeps tracing errors out of the click
                // handler's error dialog.
                if (GuiConfig.LogAllFittingActions && dlHelper != null)
                {
                    List<TraceParam> tpCollection = new List<TraceParam>();
                    tpCollection.Add(new TraceParam("DataSource", new string[] { dlHelper.DataSource.ToString() }));
                    FALogHelper.TraceCommand(TraceAction.DataLogging, this.buttonDataLogging, tpCollection);
                }
            }
            catch
            {
            }
        }


        private void CenterButtonInPanel(CaptionPanel panel)
        {
            if (panel != null)
            {
                // Centres the panel's Controls[1] as a square inside BodyRectangle, inset by
                // _buttonPadding; a null panel is skipped.
                GuiTools.CenterSquareControl(panel.Controls[1], panel.BodyRectangle, this._buttonPadding);
            }
        }

        #endregion Private Functions


        #region form event functions

        private void FormFollowUp_Resize(object sender, System.EventArgs e)
        {
            // Also called directly by InitControls with a null EventArgs, which this handler never
            // reads.
            this.CenterButtonInPanel(this.captionPanelAutoPilot);
            this.CenterButtonInPanel(this.captionPanelDataLogging);
            this.CenterButtonInPanel(this.captionPanelProgramOptions);
            this.CenterButtonInPanel(this.captionPanelSTT);
        }
        #endregion form event functions


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormFollowUp));
            this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.columnControlDataLogging = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.captionPanelDataLogging = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.buttonDataLogging = new ZalleRo.AppPlatform.Gui.RoundButton();
            this.labelUPLApplied = new ZalleRo.AppPlatform.Gui.Label();
            this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.rowControl3 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl4 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.columnControlAutoPilot = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.captionPanelAutoPilot = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.buttonAutoPilot = new ZalleRo.AppPlatform.Gui.RoundButton();
            this.columnControlSTT = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.captionPanelSTT = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.buttonSTT = new ZalleRo.AppPlatform.Gui.RoundButton();
            this.columnControlProgramOptions = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.captionPanelProgramOptions = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.buttonProgramOptions = new ZalleRo.AppPlatform.Gui.RoundButton();
            this.columnControl8 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.rowControl4 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.tableControl1.SuspendLayout();
            this.rowControl2.SuspendLayout();
            this.columnControlDataLogging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelDataLogging)).BeginInit();
            this.captionPanelDataLogging.SuspendLayout();
            this.rowControl3.SuspendLayout();
            this.columnControlAutoPilot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelAutoPilot)).BeginInit();
            this.captionPanelAutoPilot.SuspendLayout();
            this.columnControlSTT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelSTT)).BeginInit();
            this.captionPanelSTT.SuspendLayout();
            this.columnControlProgramOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelProgramOptions)).BeginInit();
            this.captionPanelProgramOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableControl1
            // 
            this.tableControl1.AccessibleDescription = resources.GetString("tableControl1.AccessibleDescription");
            this.tableControl1.AccessibleName = resources.GetString("tableControl1.AccessibleName");
            this.tableControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tableControl1.Anchor")));
            this.tableControl1.AutoScroll = ((bool)(resources.GetObject("tableControl1.AutoScroll")));
            this.tableControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tableControl1.AutoScrollMargin")));
            this.tableControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tableControl1.AutoScrollMinSize")));
            this.tableControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableControl1.BackgroundImage")));
            this.tableControl1.Controls.Add(this.rowControl1);
            this.tableControl1.Controls.Add(this.rowControl2);
            this.tableControl1.Controls.Add(this.rowControl3);
            this.tableControl1.Controls.Add(this.rowControl4);
            this.tableControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tableControl1.Dock")));
            this.tableControl1.Enabled = ((bool)(resources.GetObject("tableControl1.Enabled")));
            this.tableControl1.Font = ((System.Drawing.Font)(resources.GetObject("tableControl1.Font")));
            this.tableControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tableControl1.ImeMode")));
            this.tableControl1.Location = ((System.Drawing.Point)(resources.GetObject("tableControl1.Location")));
            this.tableControl1.Name = "tableControl1";
            this.tableControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tableControl1.RightToLeft")));
            this.tableControl1.Rows.Add(this.rowControl1);
            this.tableControl1.Rows.Add(this.rowControl2);
            this.tableControl1.Rows.Add(this.rowControl3);
            this.tableControl1.Rows.Add(this.rowControl4);
            this.tableControl1.Size = ((System.Drawing.Size)(resources.GetObject("tableControl1.Size")));
            this.tableControl1.Space = 0;
            this.tableControl1.TabIndex = ((int)(resources.GetObject("tableControl1.TabIndex")));
            this.tableControl1.Text = resources.GetString("tableControl1.Text");
            this.tableControl1.Visible = ((bool)(resources.GetObject("tableControl1.Visible")));
            // 
            // rowControl1
            // 
            this.rowControl1.AccessibleDescription = resources.GetString("rowControl1.AccessibleDescription");
            this.rowControl1.AccessibleName = resources.GetString("rowControl1.AccessibleName");
            this.rowControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rowControl1.Anchor")));
            this.rowControl1.AutoScroll = ((bool)(resources.GetObject("rowControl1.AutoScroll")));
            this.rowControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("rowControl1.AutoScrollMargin")));
            this.rowControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("rowControl1.AutoScrollMinSize")));
            this.rowControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rowControl1.BackgroundImage")));
            this.rowControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rowControl1.Dock")));
            this.rowControl1.Enabled = ((bool)(resources.GetObject("rowControl1.Enabled")));
            this.rowControl1.Font = ((System.Drawing.Font)(resources.GetObject("rowControl1.Font")));
            this.rowControl1.HeightPercent = 10;
            this.rowControl1.HeightPixel = 0;
            this.rowControl1.HeightTypeInt = 1;
            this.rowControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rowControl1.ImeMode")));
            this.rowControl1.Location = ((System.Drawing.Point)(resources.GetObject("rowControl1.Location")));
            this.rowControl1.Name = "rowControl1";
            this.rowControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rowControl1.RightToLeft")));
            this.rowControl1.Size = ((System.Drawing.Size)(resources.GetObject("rowControl1.Size")));
            this.rowControl1.Space = 0;
            this.rowControl1.TabIndex = ((int)(resources.GetObject("rowControl1.TabIndex")));
            this.rowControl1.Text = resources.GetString("rowControl1.Text");
            this.rowControl1.Visible = ((bool)(resources.GetObject("rowControl1.Visible")));
            // 
            // rowControl2
            // 
            this.rowControl2.AccessibleDescription = resources.GetString("rowControl2.AccessibleDescription");
            this.rowControl2.AccessibleName = resources.GetString("rowControl2.AccessibleName");
            this.rowControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rowControl2.Anchor")));
            this.rowControl2.AutoScroll = ((bool)(resources.GetObject("rowControl2.AutoScroll")));
            this.rowControl2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("rowControl2.AutoScrollMargin")));
            this.rowControl2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("rowControl2.AutoScrollMinSize")));
            this.rowControl2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rowControl2.BackgroundImage")));
            this.rowControl2.Columns.Add(this.columnControl1);
            this.rowControl2.Columns.Add(this.columnControlDataLogging);
            this.rowControl2.Columns.Add(this.columnControl3);
            this.rowControl2.Controls.Add(this.columnControl1);
            this.rowControl2.Controls.Add(this.columnControlDataLogging);
            this.rowControl2.Controls.Add(this.columnControl3);
            this.rowControl2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rowControl2.Dock")));
            this.rowControl2.Enabled = ((bool)(resources.GetObject("rowControl2.Enabled")));
            this.rowControl2.Font = ((System.Drawing.Font)(resources.GetObject("rowControl2.Font")));
            this.rowControl2.HeightPercent = 0;
            this.rowControl2.HeightPixel = 0;
            this.rowControl2.HeightTypeInt = 0;
            this.rowControl2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rowControl2.ImeMode")));
            this.rowControl2.Location = ((System.Drawing.Point)(resources.GetObject("rowControl2.Location")));
            this.rowControl2.Name = "rowControl2";
            this.rowControl2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rowControl2.RightToLeft")));
            this.rowControl2.Size = ((System.Drawing.Size)(resources.GetObject("rowControl2.Size")));
            this.rowControl2.Space = 0;
            this.rowControl2.TabIndex = ((int)(resources.GetObject("rowControl2.TabIndex")));
            this.rowControl2.Text = resources.GetString("rowControl2.Text");
            this.rowControl2.Visible = ((bool)(resources.GetObject("rowControl2.Visible")));
            // 
            // columnControl1
            // 
            this.columnControl1.AccessibleDescription = resources.GetString("columnControl1.AccessibleDescription");
            this.columnControl1.AccessibleName = resources.GetString("columnControl1.AccessibleName");
            this.columnControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("columnControl1.Anchor")));
            this.columnControl1.AutoScroll = ((bool)(resources.GetObject("columnControl1.AutoScroll")));
            this.columnControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("columnControl1.AutoScrollMargin")));
            this.columnControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("columnControl1.AutoScrollMinSize")));
            this.columnControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnControl1.BackgroundImage")));
            this.columnControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControl1.Dock")));
            this.columnControl1.Enabled = ((bool)(resources.GetObject("columnControl1.Enabled")));
            this.columnControl1.Font = ((System.Drawing.Font)(resources.GetObject("columnControl1.Font")));
            this.columnControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("columnControl1.ImeMode")));
            this.columnControl1.Location = ((System.Drawing.Point)(resources.GetObject("columnControl1.Location")));
            this.columnControl1.Name = "columnControl1";
            this.columnControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("columnControl1.RightToLeft")));
            this.columnControl1.Size = ((System.Drawing.Size)(resources.GetObject("columnControl1.Size")));
            this.columnControl1.Space = 0;
            this.columnControl1.TabIndex = ((int)(resources.GetObject("columnControl1.TabIndex")));
            this.columnControl1.Text = resources.GetString("columnControl1.Text");
            this.columnControl1.Visible = ((bool)(resources.GetObject("columnControl1.Visible")));
            this.columnControl1.WidthPercent = 25;
            this.columnControl1.WidthPixel = 0;
            this.columnControl1.WidthTypInt = 1;
            // 
            // columnControlDataLogging
            // 
            this.columnControlDataLogging.AccessibleDescription = resources.GetString("columnControlDataLogging.AccessibleDescription");
            this.columnControlDataLogging.AccessibleName = resources.GetString("columnControlDataLogging.AccessibleName");
            this.columnControlDataLogging.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("columnControlDataLogging.Anchor")));
            this.columnControlDataLogging.AutoScroll = ((bool)(resources.GetObject("columnControlDataLogging.AutoScroll")));
            this.columnControlDataLogging.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("columnControlDataLogging.AutoScrollMargin")));
            this.columnControlDataLogging.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("columnControlDataLogging.AutoScrollMinSize")));
            this.columnControlDataLogging.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnControlDataLogging.BackgroundImage")));
            this.columnControlDataLogging.Controls.Add(this.captionPanelDataLogging);
            this.columnControlDataLogging.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControlDataLogging.Dock")));
            this.columnControlDataLogging.DockPadding.All = 8;
            this.columnControlDataLogging.Enabled = ((bool)(resources.GetObject("columnControlDataLogging.Enabled")));
            this.columnControlDataLogging.Font = ((System.Drawing.Font)(resources.GetObject("columnControlDataLogging.Font")));
            this.columnControlDataLogging.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("columnControlDataLogging.ImeMode")));
            this.columnControlDataLogging.Location = ((System.Drawing.Point)(resources.GetObject("columnControlDataLogging.Location")));
            this.columnControlDataLogging.Name = "columnControlDataLogging";
            this.columnControlDataLogging.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("columnControlDataLogging.RightToLeft")));
            this.columnControlDataLogging.Size = ((System.Drawing.Size)(resources.GetObject("columnControlDataLogging.Size")));
            this.columnControlDataLogging.Space = 0;
            this.columnControlDataLogging.TabIndex = ((int)(resources.GetObject("columnControlDataLogging.TabIndex")));
            this.columnControlDataLogging.Text = resources.GetString("columnControlDataLogging.Text");
            this.columnControlDataLogging.Visible = ((bool)(resources.GetObject("columnControlDataLogging.Visible")));
            this.columnControlDataLogging.WidthPercent = 0;
            this.columnControlDataLogging.WidthPixel = 0;
            this.columnControlDataLogging.WidthTypInt = 0;
            // 
            // captionPanelDataLogging
            // 
            this.captionPanelDataLogging.AccessibleDescription = resources.GetString("captionPanelDataLogging.AccessibleDescription");
            this.captionPanelDataLogging.AccessibleName = resources.GetString("captionPanelDataLogging.AccessibleName");
            this.captionPanelDataLogging.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("captionPanelDataLogging.Anchor")));
            this.captionPanelDataLogging.AutoScroll = ((bool)(resources.GetObject("captionPanelDataLogging.AutoScroll")));
            this.captionPanelDataLogging.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("captionPanelDataLogging.AutoScrollMargin")));
            this.captionPanelDataLogging.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("captionPanelDataLogging.AutoScrollMinSize")));
            this.captionPanelDataLogging.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("captionPanelDataLogging.BackgroundImage")));
            this.captionPanelDataLogging.ButtonImage = ((System.Drawing.Image)(resources.GetObject("captionPanelDataLogging.ButtonImage")));
            this.captionPanelDataLogging.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelDataLogging.Controls.Add(this.buttonDataLogging);
            this.captionPanelDataLogging.Controls.Add(this.labelUPLApplied);
            this.captionPanelDataLogging.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("captionPanelDataLogging.Dock")));
            this.captionPanelDataLogging.DockPadding.All = 8;
            this.captionPanelDataLogging.Enabled = ((bool)(resources.GetObject("captionPanelDataLogging.Enabled")));
            this.captionPanelDataLogging.Font = ((System.Drawing.Font)(resources.GetObject("captionPanelDataLogging.Font")));
            this.captionPanelDataLogging.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("captionPanelDataLogging.ImeMode")));
            this.captionPanelDataLogging.Location = ((System.Drawing.Point)(resources.GetObject("captionPanelDataLogging.Location")));
            this.captionPanelDataLogging.Name = "captionPanelDataLogging";
            this.captionPanelDataLogging.NumberingValue = ((char)(resources.GetObject("captionPanelDataLogging.NumberingValue")));
            this.captionPanelDataLogging.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("captionPanelDataLogging.RightToLeft")));
            this.captionPanelDataLogging.Size = ((System.Drawing.Size)(resources.GetObject("captionPanelDataLogging.Size")));
            this.captionPanelDataLogging.TabIndex = ((int)(resources.GetObject("captionPanelDataLogging.TabIndex")));
            this.captionPanelDataLogging.Text = resources.GetString("captionPanelDataLogging.Text");
            this.captionPanelDataLogging.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("captionPanelDataLogging.TextAlign")));
            this.captionPanelDataLogging.TextHeight = 20;
            this.captionPanelDataLogging.Visible = ((bool)(resources.GetObject("captionPanelDataLogging.Visible")));
            // 
            // buttonDataLogging
            // 
            this.buttonDataLogging.AccessibleDescription = resources.GetString("buttonDataLogging.AccessibleDescription");
            this.buttonDataLogging.AccessibleName = resources.GetString("buttonDataLogging.AccessibleName");
            this.buttonDataLogging.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonDataLogging.Anchor")));
            this.buttonDataLogging.BackColor = System.Drawing.Color.LightGray;
            this.buttonDataLogging.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonDataLogging.BackgroundImage")));
            this.buttonDataLogging.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonDataLogging.Dock")));
            this.buttonDataLogging.Enabled = ((bool)(resources.GetObject("buttonDataLogging.Enabled")));
            this.buttonDataLogging.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonDataLogging.FlatStyle")));
            this.buttonDataLogging.Font = ((System.Drawing.Font)(resources.GetObject("buttonDataLogging.Font")));
            this.buttonDataLogging.Image = ((System.Drawing.Image)(resources.GetObject("buttonDataLogging.Image")));
            this.buttonDataLogging.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonDataLogging.ImageAlign")));
            this.buttonDataLogging.ImageIndex = ((int)(resources.GetObject("buttonDataLogging.ImageIndex")));
            this.buttonDataLogging.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonDataLogging.ImeMode")));
            this.buttonDataLogging.Location = ((System.Drawing.Point)(resources.GetObject("buttonDataLogging.Location")));
            this.buttonDataLogging.Name = "buttonDataLogging";
            this.buttonDataLogging.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonDataLogging.RightToLeft")));
            this.buttonDataLogging.Size = ((System.Drawing.Size)(resources.GetObject("buttonDataLogging.Size")));
            this.buttonDataLogging.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.buttonDataLogging.TabIndex = ((int)(resources.GetObject("buttonDataLogging.TabIndex")));
            this.buttonDataLogging.Text = resources.GetString("buttonDataLogging.Text");
            this.buttonDataLogging.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonDataLogging.TextAlign")));
            this.buttonDataLogging.Visible = ((bool)(resources.GetObject("buttonDataLogging.Visible")));
            this.buttonDataLogging.Click += new System.EventHandler(this.buttonDataLogging_Click);
            // 
            // labelUPLApplied
            // 
            this.labelUPLApplied.AccessibleDescription = resources.GetString("labelUPLApplied.AccessibleDescription");
            this.labelUPLApplied.AccessibleName = resources.GetString("labelUPLApplied.AccessibleName");
            this.labelUPLApplied.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelUPLApplied.Anchor")));
            this.labelUPLApplied.AutoSize = ((bool)(resources.GetObject("labelUPLApplied.AutoSize")));
            this.labelUPLApplied.BackColor = System.Drawing.Color.Gray;
            this.labelUPLApplied.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelUPLApplied.Dock")));
            this.labelUPLApplied.Enabled = ((bool)(resources.GetObject("labelUPLApplied.Enabled")));
            this.labelUPLApplied.Font = ((System.Drawing.Font)(resources.GetObject("labelUPLApplied.Font")));
            this.labelUPLApplied.ForeColor = System.Drawing.Color.White;
            this.labelUPLApplied.Image = ((System.Drawing.Image)(resources.GetObject("labelUPLApplied.Image")));
            this.labelUPLApplied.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUPLApplied.ImageAlign")));
            this.labelUPLApplied.ImageIndex = ((int)(resources.GetObject("labelUPLApplied.ImageIndex")));
            this.labelUPLApplied.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelUPLApplied.ImeMode")));
            this.labelUPLApplied.Location = ((System.Drawing.Point)(resources.GetObject("labelUPLApplied.Location")));
            this.labelUPLApplied.Name = "labelUPLApplied";
            this.labelUPLApplied.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelUPLApplied.RightToLeft")));
            this.labelUPLApplied.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            this.labelUPLApplied.Size = ((System.Drawing.Size)(resources.GetObject("labelUPLApplied.Size")));
            this.labelUPLApplied.TabIndex = ((int)(resources.GetObject("labelUPLApplied.TabIndex")));
            this.labelUPLApplied.Text = resources.GetString("labelUPLApplied.Text");
            this.labelUPLApplied.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUPLApplied.TextAlign")));
            this.labelUPLApplied.Visible = ((bool)(resources.GetObject("labelUPLApplied.Visible")));
            // 
            // columnControl3
            // 
            this.columnControl3.AccessibleDescription = resources.GetString("columnControl3.AccessibleDescription");
            this.columnControl3.AccessibleName = resources.GetString("columnControl3.AccessibleName");
            this.columnControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("columnControl3.Anchor")));
            this.columnControl3.AutoScroll = ((bool)(resources.GetObject("columnControl3.AutoScroll")));
            this.columnControl3.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("columnControl3.AutoScrollMargin")));
            this.columnControl3.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("columnControl3.AutoScrollMinSize")));
            this.columnControl3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnControl3.BackgroundImage")));
            this.columnControl3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControl3.Dock")));
            this.columnControl3.Enabled = ((bool)(resources.GetObject("columnControl3.Enabled")));
            this.columnControl3.Font = ((System.Drawing.Font)(resources.GetObject("columnControl3.Font")));
            this.columnControl3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("columnControl3.ImeMode")));
            this.columnControl3.Location = ((System.Drawing.Point)(resources.GetObject("columnControl3.Location")));
            this.columnControl3.Name = "columnControl3";
            this.columnControl3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("columnControl3.RightToLeft")));
            this.columnControl3.Size = ((System.Drawing.Size)(resources.GetObject("columnControl3.Size")));
            this.columnControl3.Space = 0;
            this.columnControl3.TabIndex = ((int)(resources.GetObject("columnControl3.TabIndex")));
            this.columnControl3.Text = resources.GetString("columnControl3.Text");
            this.columnControl3.Visible = ((bool)(resources.GetObject("columnControl3.Visible")));
            this.columnControl3.WidthPercent = 25;
            this.columnControl3.WidthPixel = 0;
            this.columnControl3.WidthTypInt = 1;
            // 
            // rowControl3
            // 
            this.rowControl3.AccessibleDescription = resources.GetString("rowControl3.AccessibleDescription");
            this.rowControl3.AccessibleName = resources.GetString("rowControl3.AccessibleName");
            this.rowControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rowControl3.Anchor")));
            this.rowControl3.AutoScroll = ((bool)(resources.GetObject("rowControl3.AutoScroll")));
            this.rowControl3.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("rowControl3.AutoScrollMargin")));
            this.rowControl3.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("rowControl3.AutoScrollMinSize")));
            this.rowControl3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rowControl3.BackgroundImage")));
            this.rowControl3.Columns.Add(this.columnControl4);
            this.rowControl3.Columns.Add(this.columnControlAutoPilot);
            this.rowControl3.Columns.Add(this.columnControlSTT);
            this.rowControl3.Columns.Add(this.columnControlProgramOptions);
            this.rowControl3.Columns.Add(this.columnControl8);
            this.rowControl3.Controls.Add(this.columnControl4);
            this.rowControl3.Controls.Add(this.columnControlAutoPilot);
            this.rowControl3.Controls.Add(this.columnControlSTT);
            this.rowControl3.Controls.Add(this.columnControlProgramOptions);
            this.rowControl3.Controls.Add(this.columnControl8);
            this.rowControl3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rowControl3.Dock")));
            this.rowControl3.DockPadding.All = 8;
            this.rowControl3.Enabled = ((bool)(resources.GetObject("rowControl3.Enabled")));
            this.rowControl3.Font = ((System.Drawing.Font)(resources.GetObject("rowControl3.Font")));
            this.rowControl3.HeightPercent = 0;
            this.rowControl3.HeightPixel = 0;
            this.rowControl3.HeightTypeInt = 0;
            this.rowControl3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rowControl3.ImeMode")));
            this.rowControl3.Location = ((System.Drawing.Point)(resources.GetObject("rowControl3.Location")));
            this.rowControl3.Name = "rowControl3";
            this.rowControl3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rowControl3.RightToLeft")));
            this.rowControl3.Size = ((System.Drawing.Size)(resources.GetObject("rowControl3.Size")));
            this.rowControl3.Space = 0;
            this.rowControl3.TabIndex = ((int)(resources.GetObject("rowControl3.TabIndex")));
            this.rowControl3.Text = resources.GetString("rowControl3.Text");
            this.rowControl3.Visible = ((bool)(resources.GetObject("rowControl3.Visible")));
            // 
            // columnControl4
            // 
            this.columnControl4.AccessibleDescription = resources.GetString("columnControl4.AccessibleDescription");
            this.columnControl4.AccessibleName = resources.GetString("columnControl4.AccessibleName");
            this.columnControl4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("columnControl4.Anchor")));
            this.columnControl4.AutoScroll = ((bool)(resources.GetObject("columnControl4.AutoScroll")));
            this.columnControl4.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("columnControl4.AutoScrollMargin")));
            this.columnControl4.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("columnControl4.AutoScrollMinSize")));
            this.columnControl4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnControl4.BackgroundImage")));
            this.columnControl4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControl4.Dock")));
            this.columnControl4.Enabled = ((bool)(resources.GetObject("columnControl4.Enabled")));
            this.columnControl4.Font = ((System.Drawing.Font)(resources.GetObject("columnControl4.Font")));
            this.columnControl4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("columnControl4.ImeMode")));
            this.columnControl4.Location = ((System.Drawing.Point)(resources.GetObject("columnControl4.Location")));
            this.columnControl4.Name = "columnControl4";
            this.columnControl4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("columnControl4.RightToLeft")));
            this.columnControl4.Size = ((System.Drawing.Size)(resources.GetObject("columnControl4.Size")));
            this.columnControl4.Space = 0;
            this.columnControl4.TabIndex = ((int)(resources.GetObject("columnControl4.TabIndex")));
            this.columnControl4.Text = resources.GetString("columnControl4.Text");
            this.columnControl4.Visible = ((bool)(resources.GetObject("columnControl4.Visible")));
            this.columnControl4.WidthPercent = 7;
            this.columnControl4.WidthPixel = 0;
            this.columnControl4.WidthTypInt = 1;
            // 
            // columnControlAutoPilot
            // 
            this.columnControlAutoPilot.AccessibleDescription = resources.GetString("columnControlAutoPilot.AccessibleDescription");
            this.columnControlAutoPilot.AccessibleName = resources.GetString("columnControlAutoPilot.AccessibleName");
            this.columnControlAutoPilot.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("columnControlAutoPilot.Anchor")));
            this.columnControlAutoPilot.AutoScroll = ((bool)(resources.GetObject("columnControlAutoPilot.AutoScroll")));
            this.columnControlAutoPilot.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("columnControlAutoPilot.AutoScrollMargin")));
            this.columnControlAutoPilot.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("columnControlAutoPilot.AutoScrollMinSize")));
            this.columnControlAutoPilot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnControlAutoPilot.BackgroundImage")));
            this.columnControlAutoPilot.Controls.Add(this.captionPanelAutoPilot);
            this.columnControlAutoPilot.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControlAutoPilot.Dock")));
            this.columnControlAutoPilot.DockPadding.All = 8;
            this.columnControlAutoPilot.Enabled = ((bool)(resources.GetObject("columnControlAutoPilot.Enabled")));
            this.columnControlAutoPilot.Font = ((System.Drawing.Font)(resources.GetObject("columnControlAutoPilot.Font")));
            this.columnControlAutoPilot.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("columnControlAutoPilot.ImeMode")));
            this.columnControlAutoPilot.Location = ((System.Drawing.Point)(resources.GetObject("columnControlAutoPilot.Location")));
            this.columnControlAutoPilot.Name = "columnControlAutoPilot";
            this.columnControlAutoPilot.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("columnControlAutoPilot.RightToLeft")));
            this.columnControlAutoPilot.Size = ((System.Drawing.Size)(resources.GetObject("columnControlAutoPilot.Size")));
            this.columnControlAutoPilot.Space = 0;
            this.columnControlAutoPilot.TabIndex = ((int)(resources.GetObject("columnControlAutoPilot.TabIndex")));
            this.columnControlAutoPilot.Text = resources.GetString("columnControlAutoPilot.Text");
            this.columnControlAutoPilot.Visible = ((bool)(resources.GetObject("columnControlAutoPilot.Visible")));
            this.columnControlAutoPilot.WidthPercent = 0;
            this.columnControlAutoPilot.WidthPixel = 0;
            this.columnControlAutoPilot.WidthTypInt = 0;
            // 
            // captionPanelAutoPilot
            // 
            this.captionPanelAutoPilot.AccessibleDescription = resources.GetString("captionPanelAutoPilot.AccessibleDescription");
            this.captionPanelAutoPilot.AccessibleName = resources.GetString("captionPanelAutoPilot.AccessibleName");
            this.captionPanelAutoPilot.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("captionPanelAutoPilot.Anchor")));
            this.captionPanelAutoPilot.AutoScroll = ((bool)(resources.GetObject("captionPanelAutoPilot.AutoScroll")));
            this.captionPanelAutoPilot.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("captionPanelAutoPilot.AutoScrollMargin")));
            this.captionPanelAutoPilot.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("captionPanelAutoPilot.AutoScrollMinSize")));
            this.captionPanelAutoPilot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("captionPanelAutoPilot.BackgroundImage")));
            this.captionPanelAutoPilot.ButtonImage = ((System.Drawing.Image)(resources.GetObject("captionPanelAutoPilot.ButtonImage")));
            this.captionPanelAutoPilot.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelAutoPilot.Controls.Add(this.buttonAutoPilot);
            this.captionPanelAutoPilot.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("captionPanelAutoPilot.Dock")));
            this.captionPanelAutoPilot.DockPadding.All = 8;
            this.captionPanelAutoPilot.Enabled = ((bool)(resources.GetObject("captionPanelAutoPilot.Enabled")));
            this.captionPanelAutoPilot.Font = ((System.Drawing.Font)(resources.GetObject("captionPanelAutoPilot.Font")));
            this.captionPanelAutoPilot.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("captionPanelAutoPilot.ImeMode")));
            this.captionPanelAutoPilot.Location = ((System.Drawing.Point)(resources.GetObject("captionPanelAutoPilot.Location")));
            this.captionPanelAutoPilot.Name = "captionPanelAutoPilot";
            this.captionPanelAutoPilot.NumberingValue = ((char)(resources.GetObject("captionPanelAutoPilot.NumberingValue")));
            this.captionPanelAutoPilot.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("captionPanelAutoPilot.RightToLeft")));
            this.captionPanelAutoPilot.Size = ((System.Drawing.Size)(resources.GetObject("captionPanelAutoPilot.Size")));
            this.captionPanelAutoPilot.TabIndex = ((int)(resources.GetObject("captionPanelAutoPilot.TabIndex")));
            this.captionPanelAutoPilot.Text = resources.GetString("captionPanelAutoPilot.Text");
            this.captionPanelAutoPilot.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("captionPanelAutoPilot.TextAlign")));
            this.captionPanelAutoPilot.TextHeight = 20;
            this.captionPanelAutoPilot.Visible = ((bool)(resources.GetObject("captionPanelAutoPilot.Visible")));
            // 
            // buttonAutoPilot
            // 
            this.buttonAutoPilot.AccessibleDescription = resources.GetString("buttonAutoPilot.AccessibleDescription");
            this.buttonAutoPilot.AccessibleName = resources.GetString("buttonAutoPilot.AccessibleName");
            this.buttonAutoPilot.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonAutoPilot.Anchor")));
            this.buttonAutoPilot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAutoPilot.BackgroundImage")));
            this.buttonAutoPilot.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonAutoPilot.Dock")));
            this.buttonAutoPilot.Enabled = ((bool)(resources.GetObject("buttonAutoPilot.Enabled")));
            this.buttonAutoPilot.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonAutoPilot.FlatStyle")));
            this.buttonAutoPilot.Font = ((System.Drawing.Font)(resources.GetObject("buttonAutoPilot.Font")));
            this.buttonAutoPilot.Image = ((System.Drawing.Image)(resources.GetObject("buttonAutoPilot.Image")));
            this.buttonAutoPilot.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAutoPilot.ImageAlign")));
            this.buttonAutoPilot.ImageIndex = ((int)(resources.GetObject("buttonAutoPilot.ImageIndex")));
            this.buttonAutoPilot.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonAutoPilot.ImeMode")));
            this.buttonAutoPilot.Location = ((System.Drawing.Point)(resources.GetObject("buttonAutoPilot.Location")));
            this.buttonAutoPilot.Name = "buttonAutoPilot";
            this.buttonAutoPilot.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonAutoPilot.RightToLeft")));
            this.buttonAutoPilot.Size = ((System.Drawing.Size)(resources.GetObject("buttonAutoPilot.Size")));
            this.buttonAutoPilot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.buttonAutoPilot.TabIndex = ((int)(resources.GetObject("buttonAutoPilot.TabIndex")));
            this.buttonAutoPilot.Text = resources.GetString("buttonAutoPilot.Text");
            this.buttonAutoPilot.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAutoPilot.TextAlign")));
            this.buttonAutoPilot.Visible = ((bool)(resources.GetObject("buttonAutoPilot.Visible")));
            // 
            // columnControlSTT
            // 
            this.columnControlSTT.AccessibleDescription = resources.GetString("columnControlSTT.AccessibleDescription");
            this.columnControlSTT.AccessibleName = resources.GetString("columnControlSTT.AccessibleName");
            this.columnControlSTT.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("columnControlSTT.Anchor")));
            this.columnControlSTT.AutoScroll = ((bool)(resources.GetObject("columnControlSTT.AutoScroll")));
            this.columnControlSTT.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("columnControlSTT.AutoScrollMargin")));
            this.columnControlSTT.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("columnControlSTT.AutoScrollMinSize")));
            this.columnControlSTT.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnControlSTT.BackgroundImage")));
            this.columnControlSTT.Controls.Add(this.captionPanelSTT);
            this.columnControlSTT.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControlSTT.Dock")));
            this.columnControlSTT.DockPadding.All = 8;
            this.columnControlSTT.Enabled = ((bool)(resources.GetObject("columnControlSTT.Enabled")));
            this.columnControlSTT.Font = ((System.Drawing.Font)(resources.GetObject("columnControlSTT.Font")));
            this.columnControlSTT.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("columnControlSTT.ImeMode")));
            this.columnControlSTT.Location = ((System.Drawing.Point)(resources.GetObject("columnControlSTT.Location")));
            this.columnControlSTT.Name = "columnControlSTT";
            this.columnControlSTT.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("columnControlSTT.RightToLeft")));
            this.columnControlSTT.Size = ((System.Drawing.Size)(resources.GetObject("columnControlSTT.Size")));
            this.columnControlSTT.Space = 0;
            this.columnControlSTT.TabIndex = ((int)(resources.GetObject("columnControlSTT.TabIndex")));
            this.columnControlSTT.Text = resources.GetString("columnControlSTT.Text");
            this.columnControlSTT.Visible = ((bool)(resources.GetObject("columnControlSTT.Visible")));
            this.columnControlSTT.WidthPercent = 0;
            this.columnControlSTT.WidthPixel = 0;
            this.columnControlSTT.WidthTypInt = 0;
            // 
            // captionPanelSTT
            // 
            this.captionPanelSTT.AccessibleDescription = resources.GetString("captionPanelSTT.AccessibleDescription");
            this.captionPanelSTT.AccessibleName = resources.GetString("captionPanelSTT.AccessibleName");
            this.captionPanelSTT.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("captionPanelSTT.Anchor")));
            this.captionPanelSTT.AutoScroll = ((bool)(resources.GetObject("captionPanelSTT.AutoScroll")));
            this.captionPanelSTT.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("captionPanelSTT.AutoScrollMargin")));
            this.captionPanelSTT.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("captionPanelSTT.AutoScrollMinSize")));
            this.captionPanelSTT.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("captionPanelSTT.BackgroundImage")));
            this.captionPanelSTT.ButtonImage = ((System.Drawing.Image)(resources.GetObject("captionPanelSTT.ButtonImage")));
            this.captionPanelSTT.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelSTT.Controls.Add(this.buttonSTT);
            this.captionPanelSTT.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("captionPanelSTT.Dock")));
            this.captionPanelSTT.DockPadding.All = 8;
            this.captionPanelSTT.Enabled = ((bool)(resources.GetObject("captionPanelSTT.Enabled")));
            this.captionPanelSTT.Font = ((System.Drawing.Font)(resources.GetObject("captionPanelSTT.Font")));
            this.captionPanelSTT.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("captionPanelSTT.ImeMode")));
            this.captionPanelSTT.Location = ((System.Drawing.Point)(resources.GetObject("captionPanelSTT.Location")));
            this.captionPanelSTT.Name = "captionPanelSTT";
            this.captionPanelSTT.NumberingValue = ((char)(resources.GetObject("captionPanelSTT.NumberingValue")));
            this.captionPanelSTT.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("captionPanelSTT.RightToLeft")));
            this.captionPanelSTT.Size = ((System.Drawing.Size)(resources.GetObject("captionPanelSTT.Size")));
            this.captionPanelSTT.TabIndex = ((int)(resources.GetObject("captionPanelSTT.TabIndex")));
            this.captionPanelSTT.Text = resources.GetString("captionPanelSTT.Text");
            this.captionPanelSTT.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("captionPanelSTT.TextAlign")));
            this.captionPanelSTT.TextHeight = 20;
            this.captionPanelSTT.Visible = ((bool)(resources.GetObject("captionPanelSTT.Visible")));
            // 
            // buttonSTT
            // 
            this.buttonSTT.AccessibleDescription = resources.GetString("buttonSTT.AccessibleDescription");
            this.buttonSTT.AccessibleName = resources.GetString("buttonSTT.AccessibleName");
            this.buttonSTT.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonSTT.Anchor")));
            this.buttonSTT.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSTT.BackgroundImage")));
            this.buttonSTT.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonSTT.Dock")));
            this.buttonSTT.Enabled = ((bool)(resources.GetObject("buttonSTT.Enabled")));
            this.buttonSTT.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonSTT.FlatStyle")));
            this.buttonSTT.Font = ((System.Drawing.Font)(resources.GetObject("buttonSTT.Font")));
            this.buttonSTT.Image = ((System.Drawing.Image)(resources.GetObject("buttonSTT.Image")));
            this.buttonSTT.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSTT.ImageAlign")));
            this.buttonSTT.ImageIndex = ((int)(resources.GetObject("buttonSTT.ImageIndex")));
            this.buttonSTT.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonSTT.ImeMode")));
            this.buttonSTT.Location = ((System.Drawing.Point)(resources.GetObject("buttonSTT.Location")));
            this.buttonSTT.Name = "buttonSTT";
            this.buttonSTT.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonSTT.RightToLeft")));
            this.buttonSTT.Size = ((System.Drawing.Size)(resources.GetObject("buttonSTT.Size")));
            this.buttonSTT.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.buttonSTT.TabIndex = ((int)(resources.GetObject("buttonSTT.TabIndex")));
            this.buttonSTT.Text = resources.GetString("buttonSTT.Text");
            this.buttonSTT.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSTT.TextAlign")));
            this.buttonSTT.Visible = ((bool)(resources.GetObject("buttonSTT.Visible")));
            // 
            // columnControlProgramOptions
            // 
            this.columnControlProgramOptions.AccessibleDescription = resources.GetString("columnControlProgramOptions.AccessibleDescription");
            this.columnControlProgramOptions.AccessibleName = resources.GetString("columnControlProgramOptions.AccessibleName");
            this.columnControlProgramOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("columnControlProgramOptions.Anchor")));
            this.columnControlProgramOptions.AutoScroll = ((bool)(resources.GetObject("columnControlProgramOptions.AutoScroll")));
            this.columnControlProgramOptions.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("columnControlProgramOptions.AutoScrollMargin")));
            this.columnControlProgramOptions.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("columnControlProgramOptions.AutoScrollMinSize")));
            this.columnControlProgramOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnControlProgramOptions.BackgroundImage")));
            this.columnControlProgramOptions.Controls.Add(this.captionPanelProgramOptions);
            this.columnControlProgramOptions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControlProgramOptions.Dock")));
            this.columnControlProgramOptions.DockPadding.All = 8;
            this.columnControlProgramOptions.Enabled = ((bool)(resources.GetObject("columnControlProgramOptions.Enabled")));
            this.columnControlProgramOptions.Font = ((System.Drawing.Font)(resources.GetObject("columnControlProgramOptions.Font")));
            this.columnControlProgramOptions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("columnControlProgramOptions.ImeMode")));
            this.columnControlProgramOptions.Location = ((System.Drawing.Point)(resources.GetObject("columnControlProgramOptions.Location")));
            this.columnControlProgramOptions.Name = "columnControlProgramOptions";
            this.columnControlProgramOptions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("columnControlProgramOptions.RightToLeft")));
            this.columnControlProgramOptions.Size = ((System.Drawing.Size)(resources.GetObject("columnControlProgramOptions.Size")));
            this.columnControlProgramOptions.Space = 0;
            this.columnControlProgramOptions.TabIndex = ((int)(resources.GetObject("columnControlProgramOptions.TabIndex")));
            this.columnControlProgramOptions.Text = resources.GetString("columnControlProgramOptions.Text");
            this.columnControlProgramOptions.Visible = ((bool)(resources.GetObject("columnControlProgramOptions.Visible")));
            this.columnControlProgramOptions.WidthPercent = 0;
            this.columnControlProgramOptions.WidthPixel = 0;
            this.columnControlProgramOptions.WidthTypInt = 0;
            // 
            // captionPanelProgramOptions
            // 
            this.captionPanelProgramOptions.AccessibleDescription = resources.GetString("captionPanelProgramOptions.AccessibleDescription");
            this.captionPanelProgramOptions.AccessibleName = resources.GetString("captionPanelProgramOptions.AccessibleName");
            this.captionPanelProgramOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("captionPanelProgramOptions.Anchor")));
            this.captionPanelProgramOptions.AutoScroll = ((bool)(resources.GetObject("captionPanelProgramOptions.AutoScroll")));
            this.captionPanelProgramOptions.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("captionPanelProgramOptions.AutoScrollMargin")));
            this.captionPanelProgramOptions.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("captionPanelProgramOptions.AutoScrollMinSize")));
            this.captionPanelProgramOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("captionPanelProgramOptions.BackgroundImage")));
            this.captionPanelProgramOptions.ButtonImage = ((System.Drawing.Image)(resources.GetObject("captionPanelProgramOptions.ButtonImage")));
            this.captionPanelProgramOptions.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelProgramOptions.Controls.Add(this.buttonProgramOptions);
            this.captionPanelProgramOptions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("captionPanelProgramOptions.Dock")));
            this.captionPanelProgramOptions.DockPadding.All = 8;
            this.captionPanelProgramOptions.Enabled = ((bool)(resources.GetObject("captionPanelProgramOptions.Enabled")));
            this.captionPanelProgramOptions.Font = ((System.Drawing.Font)(resources.GetObject("captionPanelProgramOptions.Font")));
            this.captionPanelProgramOptions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("captionPanelProgramOptions.ImeMode")));
            this.captionPanelProgramOptions.Location = ((System.Drawing.Point)(resources.GetObject("captionPanelProgramOptions.Location")));
            this.captionPanelProgramOptions.Name = "captionPanelProgramOptions";
            this.captionPanelProgramOptions.NumberingValue = ((char)(resources.GetObject("captionPanelProgramOptions.NumberingValue")));
            this.captionPanelProgramOptions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("captionPanelProgramOptions.RightToLeft")));
            this.captionPanelProgramOptions.Size = ((System.Drawing.Size)(resources.GetObject("captionPanelProgramOptions.Size")));
            this.captionPanelProgramOptions.TabIndex = ((int)(resources.GetObject("captionPanelProgramOptions.TabIndex")));
            this.captionPanelProgramOptions.Text = resources.GetString("captionPanelProgramOptions.Text");
            this.captionPanelProgramOptions.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("captionPanelProgramOptions.TextAlign")));
            this.captionPanelProgramOptions.TextHeight = 20;
            this.captionPanelProgramOptions.Visible = ((bool)(resources.GetObject("captionPanelProgramOptions.Visible")));
            // 
            // buttonProgramOptions
            // 
            this.buttonProgramOptions.AccessibleDescription = resources.GetString("buttonProgramOptions.AccessibleDescription");
            this.buttonProgramOptions.AccessibleName = resources.GetString("buttonProgramOptions.AccessibleName");
            this.buttonProgramOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonProgramOptions.Anchor")));
            this.buttonProgramOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonProgramOptions.BackgroundImage")));
            this.buttonProgramOptions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonProgramOptions.Dock")));
            this.buttonProgramOptions.Enabled = ((bool)(resources.GetObject("buttonProgramOptions.Enabled")));
            this.buttonProgramOptions.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonProgramOptions.FlatStyle")));
            this.buttonProgramOptions.Font = ((System.Drawing.Font)(resources.GetObject("buttonProgramOptions.Font")));
            this.buttonProgramOptions.Image = ((System.Drawing.Image)(resources.GetObject("buttonProgramOptions.Image")));
            this.buttonProgramOptions.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonProgramOptions.ImageAlign")));
            this.buttonProgramOptions.ImageIndex = ((int)(resources.GetObject("buttonProgramOptions.ImageIndex")));
            this.buttonProgramOptions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonProgramOptions.ImeMode")));
            this.buttonProgramOptions.Location = ((System.Drawing.Point)(resources.GetObject("buttonProgramOptions.Location")));
            this.buttonProgramOptions.Name = "buttonProgramOptions";
            this.buttonProgramOptions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonProgramOptions.RightToLeft")));
            this.buttonProgramOptions.Size = ((System.Drawing.Size)(resources.GetObject("buttonProgramOptions.Size")));
            this.buttonProgramOptions.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.buttonProgramOptions.TabIndex = ((int)(resources.GetObject("buttonProgramOptions.TabIndex")));
            this.buttonProgramOptions.Text = resources.GetString("buttonProgramOptions.Text");
            this.buttonProgramOptions.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonProgramOptions.TextAlign")));
            this.buttonProgramOptions.Visible = ((bool)(resources.GetObject("buttonProgramOptions.Visible")));
            // 
            // columnControl8
            // 
            this.columnControl8.AccessibleDescription = resources.GetString("columnControl8.AccessibleDescription");
            this.columnControl8.AccessibleName = resources.GetString("columnControl8.AccessibleName");
            this.columnControl8.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("columnControl8.Anchor")));
            this.columnControl8.AutoScroll = ((bool)(resources.GetObject("columnControl8.AutoScroll")));
            this.columnControl8.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("columnControl8.AutoScrollMargin")));
            this.columnControl8.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("columnControl8.AutoScrollMinSize")));
            this.columnControl8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnControl8.BackgroundImage")));
            this.columnControl8.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControl8.Dock")));
            this.columnControl8.Enabled = ((bool)(resources.GetObject("columnControl8.Enabled")));
            this.columnControl8.Font = ((System.Drawing.Font)(resources.GetObject("columnControl8.Font")));
            this.columnControl8.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("columnControl8.ImeMode")));
            this.columnControl8.Location = ((System.Drawing.Point)(resources.GetObject("columnControl8.Location")));
            this.columnControl8.Name = "columnControl8";
            this.columnControl8.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("columnControl8.RightToLeft")));
            this.columnControl8.Size = ((System.Drawing.Size)(resources.GetObject("columnControl8.Size")));
            this.columnControl8.Space = 0;
            this.columnControl8.TabIndex = ((int)(resources.GetObject("columnControl8.TabIndex")));
            this.columnControl8.Text = resources.GetString("columnControl8.Text");
            this.columnControl8.Visible = ((bool)(resources.GetObject("columnControl8.Visible")));
            this.columnControl8.WidthPercent = 7;
            this.columnControl8.WidthPixel = 0;
            this.columnControl8.WidthTypInt = 1;
            // 
            // rowControl4
            // 
            this.rowControl4.AccessibleDescription = resources.GetString("rowControl4.AccessibleDescription");
            this.rowControl4.AccessibleName = resources.GetString("rowControl4.AccessibleName");
            this.rowControl4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rowControl4.Anchor")));
            this.rowControl4.AutoScroll = ((bool)(resources.GetObject("rowControl4.AutoScroll")));
            this.rowControl4.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("rowControl4.AutoScrollMargin")));
            this.rowControl4.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("rowControl4.AutoScrollMinSize")));
            this.rowControl4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rowControl4.BackgroundImage")));
            this.rowControl4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rowControl4.Dock")));
            this.rowControl4.Enabled = ((bool)(resources.GetObject("rowControl4.Enabled")));
            this.rowControl4.Font = ((System.Drawing.Font)(resources.GetObject("rowControl4.Font")));
            this.rowControl4.HeightPercent = 10;
            this.rowControl4.HeightPixel = 0;
            this.rowControl4.HeightTypeInt = 1;
            this.rowControl4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rowControl4.ImeMode")));
            this.rowControl4.Location = ((System.Drawing.Point)(resources.GetObject("rowControl4.Location")));
            this.rowControl4.Name = "rowControl4";
            this.rowControl4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rowControl4.RightToLeft")));
            this.rowControl4.Size = ((System.Drawing.Size)(resources.GetObject("rowControl4.Size")));
            this.rowControl4.Space = 0;
            this.rowControl4.TabIndex = ((int)(resources.GetObject("rowControl4.TabIndex")));
            this.rowControl4.Text = resources.GetString("rowControl4.Text");
            this.rowControl4.Visible = ((bool)(resources.GetObject("rowControl4.Visible")));
            // 
            // FormFollowUp
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.tableControl1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "FormFollowUp";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Resize += new System.EventHandler(this.FormFollowUp_Resize);
            this.tableControl1.ResumeLayout(false);
            this.rowControl2.ResumeLayout(false);
            this.columnControlDataLogging.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelDataLogging)).EndInit();
            this.captionPanelDataLogging.ResumeLayout(false);
            this.rowControl3.ResumeLayout(false);
            this.columnControlAutoPilot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelAutoPilot)).EndInit();
            this.captionPanelAutoPilot.ResumeLayout(false);
            this.columnControlSTT.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelSTT)).EndInit();
            this.captionPanelSTT.ResumeLayout(false);
            this.columnControlProgramOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelProgramOptions)).EndInit();
            this.captionPanelProgramOptions.ResumeLayout(false);
            this.ResumeLayout(false);

		}
    }
}
