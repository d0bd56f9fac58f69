/*
 * A two-column (left/right) dialog that shows each side's detection result and lets the user pick
 * how to continue. The constructor reads a DetectionResult to fill in each side's name, colours,
 * warning text and logging-data hint. OnLoad then measures the label texts and resizes the labels,
 * group boxes and form. The two OK buttons record the user's choice in Action, and Cancel leaves
 * it unset. WindowWrapper presents a raw window handle as an IWin32Window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ZalleRo.Resources;
using System.ComponentModel;

using Label = ZalleRo.AppPlatform.Gui.Label;
using Button = ZalleRo.AppPlatform.Gui.Button;
using GroupBox = ZalleRo.AppPlatform.Gui.GroupBox;

namespace ZalleRo.FittingApp.Fentanix
{
    public class FormDetectionOk : FormDialogBase
    {
        /// <summary>
        /// Vertical gap in pixels between the warning label, the info label and the bottom edge of
        /// each group box.
        /// </summary>
        const int _FieldSpace = 8;
        
        /// <summary>
        /// Smallest height given to the warning or info labels when either side shows them, so a
        /// short text still gets a usable row.
        /// </summary>
        const int _minLabelHeight = 24;
        
        Label HiNameRight;
        Label HiNameLeft;

        Button buttonCancel;
        
        GroupBox groupBoxRight;
        GroupBox groupBoxLeft;
        
        Label WarningRight;
        Label WarningLeft;
        
        Button buttonReadHi;
        Button buttonAcceptHi;
        Label labelUseSettingsFrom;
		Label labelInfoLeft;
		Label labelInfoRight;

        /// <summary>
        /// Set only by the two OK button handlers, so after Cancel it keeps its default value.
        /// </summary>
        public DetectAction Action;

        private System.ComponentModel.Container components;
        
        public FormDetectionOk(DetectionResult result)
        {
            InitializeComponent();
            
            // A null or empty name is replaced by a message key and written back into result. The
            // comparisons below then recognise a side with nothing connected by that key.
            if (result.HiName[(int)AppFramework.Side.Left] == null || result.HiName[(int)AppFramework.Side.Left] == "")
            {
                result.HiName[(int)AppFramework.Side.Left] = "Msg.NoHiConnected";
            }
            
            if (result.HiName[(int)AppFramework.Side.Right] == null || result.HiName[(int)AppFramework.Side.Right] == "")
            {
                result.HiName[(int)AppFramework.Side.Right] = "Msg.NoHiConnected";
            }            
            
            HiNameLeft.Text = GuiStrings.GetString(result.HiName[(int)AppFramework.Side.Left]);
            HiNameRight.Text = GuiStrings.GetString(result.HiName[(int)AppFramework.Side.Right]);
			
			//Colorcoding
			if (result.HiName[(int)AppFramework.Side.Left] == "Msg.NoHiConnected")
			{	
                // Chained assignment turns the name, the group caption and the border gray
                // together. The connected case below leaves the name's colour unchanged and
                // colours only the group box.
                this.HiNameLeft.ForeColor = this.groupBoxLeft.TextColor = this.groupBoxLeft.BorderColor = Color.Gray;
			}
			else
			{
				this.groupBoxLeft.TextColor = this.groupBoxLeft.BorderColor = AppPlatform.Gui.SideColor.GetLeft();
			}
			
			if (result.HiName[(int)AppFramework.Side.Right] == "Msg.NoHiConnected")
			{
                this.HiNameRight.ForeColor = this.groupBoxRight.TextColor = this.groupBoxRight.BorderColor = Color.Gray;
			}
			else
			{
				this.groupBoxRight.TextColor = this.groupBoxRight.BorderColor = AppPlatform.Gui.SideColor.GetRight();
			}

            // If neither side has warnings, both warning labels are hidden and OnLoad gives them
            // zero height. Otherwise AppendWarning fills the side that has warnings and removes
            // the label of a side that has none.
            if (!HasWarning(result, (int)AppFramework.Side.Left) && !HasWarning(result, (int)AppFramework.Side.Right))//---No Warnings
            {
                WarningLeft.Visible = false;
                WarningRight.Visible = false;
            }
            else
            {
                AppendWarning(result, (int)AppFramework.Side.Left);
                AppendWarning(result, (int)AppFramework.Side.Right);
                // size will be adjusted in OnLoad
            }
			
			labelInfoLeft.Visible = false;
			labelInfoRight.Visible = false;
			
			// The logging hint appears only when the side's detailed state is CurrentDataKnown and
			// logging data exists for that side.
			if (((int)result.DetailedSituationID[AppFramework.Side.Left] == (int)DetailHiState.CurrentDataKnown) 
				&& DataLoggingTools.GetHasHILoggingData(null, AppFramework.Side.Left))
			{
				labelInfoLeft.Visible = true;
				labelInfoLeft.Text = GuiStrings.GetString("Caption.LoggingDataAvailable");
				labelInfoLeft.Image = GuiTools.GetImage("Images24.datalogging.png");
				
			}
			
			if (((int)result.DetailedSituationID[AppFramework.Side.Right] == (int)DetailHiState.CurrentDataKnown) 
				&& DataLoggingTools.GetHasHILoggingData(null, AppFramework.Side.Right))
			{
				labelInfoRight.Visible = true;
				labelInfoRight.Text = GuiStrings.GetString("Caption.LoggingDataAvailable");
				labelInfoRight.Image = GuiTools.GetImage("Images24.datalogging.png");
			}
		
			// Any exception from tracing is discarded, so logging cannot stop the dialog from
			// being built.
			try
			{
				if (GuiConfig.LogAllFittingActions)
				{
					// detect HI:
					List<TraceParam> tp;
					// The names are resolved inside the "en" culture scope, so the trace records
					// English text whatever the UI language is.
					using (new SwitchCulture(new System.Globalization.CultureInfo("en")))
					{
						tp = new List<TraceParam>();
						tp.Add(new TraceParam("LeftResult", GuiStrings.GetString(result.HiName[(int)AppFramework.Side.Left])));
	                    tp.Add(new TraceParam("RightResult", GuiStrings.GetString(result.HiName[(int)AppFramework.Side.Right])));
					}
                    FALogHelper.TraceCommand(Commands.CmdDetectHi, this, tp);
				}
			}
			catch
			{
            }
        }

        /// <summary>
        /// Runs after the constructor has set all texts, so measuring reflects the final content.
        /// Both warning labels share one height: the larger measured value, raised to at least 24,
        /// or 0 when both are hidden. For example, measured heights of 18 and 40 give 40, and 10
        /// and 15 give 24.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            
            int warningLableHeight = 0;
            if (WarningLeft.Visible || WarningRight.Visible)
            {
                warningLableHeight = Math.Max(GetLabelHeight(WarningLeft), GetLabelHeight(WarningRight));
                if (warningLableHeight < _minLabelHeight)
                {
                    warningLableHeight = (int)_minLabelHeight;
                }
            }
            WarningLeft.Height = warningLableHeight;
            WarningRight.Height = warningLableHeight;
			
			
			
			// define height/position of labelInfoLeft, labelInfoRight:
			
			int labelInfoHeight = 0;
			if (this.labelInfoLeft.Visible || this.labelInfoRight.Visible)
			{
				labelInfoHeight = Math.Max(GetLabelHeight(this.labelInfoLeft), GetLabelHeight(this.labelInfoRight));
				if (labelInfoHeight < _minLabelHeight)
				{
					labelInfoHeight = (int)_minLabelHeight;
				}
			}
			// Both info labels are placed under WarningRight's bottom edge. Both warning labels
			// share one height, so the two columns stay level.
			this.labelInfoLeft.Top = this.WarningRight.Bottom + _FieldSpace;
			this.labelInfoRight.Top = this.WarningRight.Bottom + _FieldSpace;
			this.labelInfoLeft.Height = labelInfoHeight;
			this.labelInfoRight.Height = labelInfoHeight;
			
			
			//Resizing of groupboxes:
			int delta = this.Height - this.groupBoxLeft.Bottom;

			// The info label's Bottom is relative to its group box, so this makes the box end 8
			// pixels below the info label.
			this.groupBoxLeft.Height = this.labelInfoLeft.Bottom + _FieldSpace; 
			this.groupBoxRight.Height = this.labelInfoRight.Bottom + _FieldSpace;
			
			this.Height = Math.Max(this.groupBoxLeft.Bottom, this.groupBoxRight.Bottom) + delta;
			
			// Called after resizing, so handlers of the Load event see the final layout.
			base.OnLoad(e);
		}
        
        private bool HasWarning(DetectionResult result, int side)
        {
            // A null or empty Info list counts as no warning.
            return (result.Info[side] != null) && (result.Info[side].Count > 0);
        }
        
        private void AppendWarning(DetectionResult result, int side)
        {
            Label warningLabel = side == (int)AppFramework.Side.Left ? WarningLeft : WarningRight;
            
            if (!HasWarning(result, side))
            {
                // With no warnings, the label is taken out of its group box entirely instead of
                // just being hidden.
                warningLabel.Parent.Controls.Remove(warningLabel);
                return;
            }
            
            foreach (string s in result.Info[side])
            {
                string textString = "";
                textString += GuiStrings.GetString(s);
                // Because of these newlines the text ends in blank lines, and GetLabelHeight
                // includes them in the measured height.
                textString += "\n\n";//---The new Loger-window will add a "-", so we give two new Lines here
                
                
                if (side == (int)AppFramework.Side.Left)
                {
                    WarningLeft.Text += textString;
                }
                else if (side == (int)AppFramework.Side.Right)
                {
                    WarningRight.Text += textString;
                }
            }
        }

        /// <summary>
        /// Measures the text wrapped to the label width minus 22 pixels, adds half a font line
        /// height as padding and rounds. For example, a measured 31.2 with a 16-pixel line gives
        /// 31.2 + 8 = 39.2, which rounds to 39.
        /// </summary>
        private int GetLabelHeight(Label label)
        {
            int height;
            using (Graphics graphics = CreateGraphics())
            {
                height = (int)Math.Round(graphics.MeasureString(label.Text, 
                     label.Font, label.Width - 22, StringFormat.GenericDefault).Height +
                    label.Font.GetHeight(graphics) / 2);
            }
			return height;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes the designer's component container when it exists, then lets the base class
        /// release the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Controls are added and then each is moved to child index 0 in turn, which sets their
        /// final stacking order inside their parents.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDetectionOk));
            this.HiNameRight = new ZalleRo.AppPlatform.Gui.Label();
            this.HiNameLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.groupBoxRight = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.WarningRight = new ZalleRo.AppPlatform.Gui.Label();
            this.labelInfoRight = new ZalleRo.AppPlatform.Gui.Label();
            this.groupBoxLeft = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.labelInfoLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.WarningLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.labelUseSettingsFrom = new ZalleRo.AppPlatform.Gui.Label();
            this.buttonReadHi = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonAcceptHi = new ZalleRo.AppPlatform.Gui.Button();
            this.panelDialogButtons.SuspendLayout();
            this.groupBoxRight.SuspendLayout();
            this.groupBoxLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            this.panelDialogButtons.Controls.Add(this.buttonReadHi);
            this.panelDialogButtons.Controls.Add(this.buttonAcceptHi);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonAcceptHi, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonReadHi, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            // 
            // HiNameRight
            // 
            resources.ApplyResources(this.HiNameRight, "HiNameRight");
            this.HiNameRight.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
            this.HiNameRight.Name = "HiNameRight";
            // 
            // HiNameLeft
            // 
            resources.ApplyResources(this.HiNameLeft, "HiNameLeft");
            this.HiNameLeft.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
            this.HiNameLeft.Name = "HiNameLeft";
            // 
            // buttonCancel
            // 
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.BuddyButton = null;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            // 
            // groupBoxRight
            // 
            this.groupBoxRight.BorderSize = 1;
            this.groupBoxRight.Controls.Add(this.WarningRight);
            this.groupBoxRight.Controls.Add(this.HiNameRight);
            this.groupBoxRight.Controls.Add(this.labelInfoRight);
            resources.ApplyResources(this.groupBoxRight, "groupBoxRight");
            this.groupBoxRight.Name = "groupBoxRight";
            this.groupBoxRight.TabStop = false;
            // 
            // WarningRight
            // 
            this.WarningRight.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.WarningRight, "WarningRight");
            this.WarningRight.Name = "WarningRight";
            // 
            // labelInfoRight
            // 
            this.labelInfoRight.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.labelInfoRight, "labelInfoRight");
            this.labelInfoRight.Name = "labelInfoRight";
            // 
            // groupBoxLeft
            // 
            this.groupBoxLeft.BorderSize = 1;
            this.groupBoxLeft.Controls.Add(this.labelInfoLeft);
            this.groupBoxLeft.Controls.Add(this.WarningLeft);
            this.groupBoxLeft.Controls.Add(this.HiNameLeft);
            resources.ApplyResources(this.groupBoxLeft, "groupBoxLeft");
            this.groupBoxLeft.Name = "groupBoxLeft";
            this.groupBoxLeft.TabStop = false;
            // 
            // labelInfoLeft
            // 
            this.labelInfoLeft.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.labelInfoLeft, "labelInfoLeft");
            this.labelInfoLeft.Name = "labelInfoLeft";
            // 
            // WarningLeft
            // 
            this.WarningLeft.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.WarningLeft, "WarningLeft");
            this.WarningLeft.Name = "WarningLeft";
            // 
            // labelUseSettingsFrom
            // 
            resources.ApplyResources(this.labelUseSettingsFrom, "labelUseSettingsFrom");
            this.labelUseSettingsFrom.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
            this.labelUseSettingsFrom.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelUseSettingsFrom.Name = "labelUseSettingsFrom";
            // 
            // buttonReadHi
            // 
            this.buttonReadHi.BorderSize = 3;
            this.buttonReadHi.BuddyButton = null;
            this.buttonReadHi.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonReadHi, "buttonReadHi");
            this.buttonReadHi.Name = "buttonReadHi";
            this.buttonReadHi.Click += new System.EventHandler(this.buttonReadHi_Click);
            // 
            // buttonAcceptHi
            // 
            this.buttonAcceptHi.BorderSize = 3;
            this.buttonAcceptHi.BuddyButton = null;
            this.buttonAcceptHi.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonAcceptHi, "buttonAcceptHi");
            this.buttonAcceptHi.Name = "buttonAcceptHi";
            this.buttonAcceptHi.Click += new System.EventHandler(this.buttonAcceptHi_Click);
            // 
            // FormDetectionOk
            // 
            this.CancelButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelUseSettingsFrom);
            this.Controls.Add(this.groupBoxLeft);
            this.Controls.Add(this.groupBoxRight);
            this.Name = "FormDetectionOk";
            this.Controls.SetChildIndex(this.groupBoxRight, 0);
            this.Controls.SetChildIndex(this.groupBoxLeft, 0);
            this.Controls.SetChildIndex(this.labelUseSettingsFrom, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            this.groupBoxRight.ResumeLayout(false);
            this.groupBoxLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The button's own DialogResult is also OK, so the modal dialog closes with Action set to
        /// UseCurrentData.
        /// </summary>
        private void buttonReadHi_Click(object sender, EventArgs e)
        {
            // read current (in case acp model is connected) data
            Action = DetectAction.UseCurrentData;
            DialogResult = DialogResult.OK;
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    // detect HI:
                    FALogHelper.TraceCommand(Commands.CmdDetectHi, this.buttonReadHi);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The same as buttonReadHi_Click, but the caller receives InitializeData. Tracing failures
        /// are ignored here as well.
        /// </summary>
        private void buttonAcceptHi_Click(object sender, EventArgs e)
        {
            // initialize with stored client file data
            Action = DetectAction.InitializeData;
            DialogResult = DialogResult.OK;
            
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    FALogHelper.TraceCommand(Commands.CmdDetectHi, this.buttonAcceptHi);
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Lets a bare native window handle be passed wherever an IWin32Window is expected, such as a
    /// dialog owner.
    /// </summary>
    public class WindowWrapper : System.Windows.Forms.IWin32Window
    {
        private readonly IntPtr _hwnd;

        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        public virtual IntPtr Handle
        {
            get { return _hwnd; }
        }
    }
}
