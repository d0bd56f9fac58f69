/*
 * Hosts a FeedbackControl above two status panels, one per side, and keeps those panels in step
 * with the feedback test. Opening, reloading and a "ResetHI" program change all run Initialize,
 * which resets the control and redraws both panels. The control's TestStarted and TestTerminated
 * events set _testRunning, and ThresholdChanged triggers a redraw. UpdatePanelStatus reads that
 * flag and each side's current fitting to pick each label's text. Closing the form ends any test
 * with cancel set to true.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Microsoft.Win32;
using ZalleRo;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.FittingApp.Fentanix;

using Label = ZalleRo.AppPlatform.Gui.Label;
using GroupBox = ZalleRo.AppPlatform.Gui.GroupBox;

#endregion

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Summary description for FormFeedbackWiz.
	/// </summary>
	public class FormFeedbackWiz : FormBase
	{
		#region Designer Components

		private TableControl tableControl1;
		private RowControl rowControl1;
		private RowControl rowControl2;
		private ColumnControl columnControl1;
		private ColumnControl columnControl2;
		private ColumnControl columnControl3;
		private FittingApp.Fentanix.FeedbackControl feedbackControl;
		private RowControl rowControl3;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private Label labelRight;
		private Label labelLeft;
		private ImageSet imageSet;
		private IContainer components;

		#endregion
		
		#region Private members

		/// <summary>
		/// Set only by the control's test events and read by UpdatePanelStatus, which shows the
		/// running message for the selected side while it is true.
		/// </summary>
		private bool _testRunning;
		
		#endregion

		public FormFeedbackWiz()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// set colors
			UpdateThemeColors();

			GuiTheme.Changed += new EventHandler( GuiTheme_Changed );
			FittingTools.ProgramChanged += new ProgramChangedEventHandler( FittingTools_ProgramChanged );

			// The handlers below drive all status redraws after Initialize.
			feedbackControl.ThresholdChanged += new EventHandler(feedbackControl_ThresholdChanged);
			feedbackControl.TestStarted += new EventHandler(feedbackControl_TestStarted);
			feedbackControl.TestTerminated += new EventHandler(feedbackControl_TestTerminated);
			feedbackControl.ShowStatus = false;
		}

		//#############################################################
		// Methods 
		//#############################################################
				
		public void EndTest(bool cancel)
		{
			// The fitting is recalculated from the control's HasTuning before the test is ended,
			// and cancel is passed through unchanged.
			feedbackControl.RecalculateFitting(feedbackControl.HasTuning);
			feedbackControl.EndTest(cancel);
		}
		
		//#############################################################
		// Overridden methods 
		//#############################################################

		protected override void OnOpening(EventArgs e)
		{
			base.OnOpening( e );

			Initialize();
		}

		protected override void OnClosed(EventArgs e)
		{	
			// Called with true so a test still running when the form closes is ended as cancelled.
			EndTest(true);
			base.OnClosed(e);
		}
		
		protected override void OnReloading( EventArgs e )
		{
			base.OnReloading( e );

			Initialize();
		}

		//#############################################################
		// Overridden methods 
		//#############################################################

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// A new delegate removes the matching handler because delegates compare equal by
				// target and method. Without this, these event sources would keep referencing and
				// calling the disposed form.
				GuiTheme.Changed -= new EventHandler( GuiTheme_Changed );
				FittingTools.ProgramChanged -= new ProgramChangedEventHandler( FittingTools_ProgramChanged );

				if(components != null)
				{
					components.Dispose();
				}
				
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		
		/// <summary>
		/// Lays out three rows: the feedback control on top, then a row with two columns holding
		/// groupBox1 with labelRight and groupBox2 with labelLeft.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormFeedbackWiz));
            this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.feedbackControl = new FittingApp.Fentanix.FeedbackControl();
            this.rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.groupBox1 = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.labelRight = new ZalleRo.AppPlatform.Gui.Label();
            this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.groupBox2 = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.labelLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.rowControl3 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.imageSet = new ZalleRo.AppPlatform.Gui.ImageSet(this.components);
            this.tableControl1.SuspendLayout();
            this.rowControl1.SuspendLayout();
            this.columnControl1.SuspendLayout();
            this.rowControl2.SuspendLayout();
            this.columnControl2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.columnControl3.SuspendLayout();
            this.groupBox2.SuspendLayout();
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
            this.rowControl1.Columns.Add(this.columnControl1);
            this.rowControl1.Controls.Add(this.columnControl1);
            this.rowControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rowControl1.Dock")));
            this.rowControl1.Enabled = ((bool)(resources.GetObject("rowControl1.Enabled")));
            this.rowControl1.Font = ((System.Drawing.Font)(resources.GetObject("rowControl1.Font")));
            this.rowControl1.HeightPercent = 0;
            this.rowControl1.HeightPixel = 0;
            this.rowControl1.HeightTypeInt = 0;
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
            // columnControl1
            // 
            this.columnControl1.AccessibleDescription = resources.GetString("columnControl1.AccessibleDescription");
            this.columnControl1.AccessibleName = resources.GetString("columnControl1.AccessibleName");
            this.columnControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("columnControl1.Anchor")));
            this.columnControl1.AutoScroll = ((bool)(resources.GetObject("columnControl1.AutoScroll")));
            this.columnControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("columnControl1.AutoScrollMargin")));
            this.columnControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("columnControl1.AutoScrollMinSize")));
            this.columnControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnControl1.BackgroundImage")));
            this.columnControl1.Controls.Add(this.feedbackControl);
            this.columnControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControl1.Dock")));
            this.columnControl1.DockPadding.All = 7;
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
            this.columnControl1.WidthPercent = 0;
            this.columnControl1.WidthPixel = 0;
            this.columnControl1.WidthTypInt = 0;
            // 
            // feedbackControl
            // 
            this.feedbackControl.AccessibleDescription = resources.GetString("feedbackControl.AccessibleDescription");
            this.feedbackControl.AccessibleName = resources.GetString("feedbackControl.AccessibleName");
            this.feedbackControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("feedbackControl.Anchor")));
            this.feedbackControl.AutoScroll = ((bool)(resources.GetObject("feedbackControl.AutoScroll")));
            this.feedbackControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("feedbackControl.AutoScrollMargin")));
            this.feedbackControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("feedbackControl.AutoScrollMinSize")));
            this.feedbackControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("feedbackControl.BackgroundImage")));
            this.feedbackControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("feedbackControl.Dock")));
            this.feedbackControl.Enabled = ((bool)(resources.GetObject("feedbackControl.Enabled")));
            this.feedbackControl.Font = ((System.Drawing.Font)(resources.GetObject("feedbackControl.Font")));
            this.feedbackControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("feedbackControl.ImeMode")));
            this.feedbackControl.Location = ((System.Drawing.Point)(resources.GetObject("feedbackControl.Location")));
            this.feedbackControl.Name = "feedbackControl";
            this.feedbackControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("feedbackControl.RightToLeft")));
            this.feedbackControl.Size = ((System.Drawing.Size)(resources.GetObject("feedbackControl.Size")));
            this.feedbackControl.TabIndex = ((int)(resources.GetObject("feedbackControl.TabIndex")));
            this.feedbackControl.Visible = ((bool)(resources.GetObject("feedbackControl.Visible")));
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
            this.rowControl2.Columns.Add(this.columnControl2);
            this.rowControl2.Columns.Add(this.columnControl3);
            this.rowControl2.Controls.Add(this.columnControl2);
            this.rowControl2.Controls.Add(this.columnControl3);
            this.rowControl2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rowControl2.Dock")));
            this.rowControl2.Enabled = ((bool)(resources.GetObject("rowControl2.Enabled")));
            this.rowControl2.Font = ((System.Drawing.Font)(resources.GetObject("rowControl2.Font")));
            this.rowControl2.HeightPercent = 0;
            this.rowControl2.HeightPixel = 110;
            this.rowControl2.HeightTypeInt = 2;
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
            // columnControl2
            // 
            this.columnControl2.AccessibleDescription = resources.GetString("columnControl2.AccessibleDescription");
            this.columnControl2.AccessibleName = resources.GetString("columnControl2.AccessibleName");
            this.columnControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("columnControl2.Anchor")));
            this.columnControl2.AutoScroll = ((bool)(resources.GetObject("columnControl2.AutoScroll")));
            this.columnControl2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("columnControl2.AutoScrollMargin")));
            this.columnControl2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("columnControl2.AutoScrollMinSize")));
            this.columnControl2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnControl2.BackgroundImage")));
            this.columnControl2.Controls.Add(this.groupBox1);
            this.columnControl2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControl2.Dock")));
            this.columnControl2.DockPadding.All = 7;
            this.columnControl2.Enabled = ((bool)(resources.GetObject("columnControl2.Enabled")));
            this.columnControl2.Font = ((System.Drawing.Font)(resources.GetObject("columnControl2.Font")));
            this.columnControl2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("columnControl2.ImeMode")));
            this.columnControl2.Location = ((System.Drawing.Point)(resources.GetObject("columnControl2.Location")));
            this.columnControl2.Name = "columnControl2";
            this.columnControl2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("columnControl2.RightToLeft")));
            this.columnControl2.Size = ((System.Drawing.Size)(resources.GetObject("columnControl2.Size")));
            this.columnControl2.Space = 0;
            this.columnControl2.TabIndex = ((int)(resources.GetObject("columnControl2.TabIndex")));
            this.columnControl2.Text = resources.GetString("columnControl2.Text");
            this.columnControl2.Visible = ((bool)(resources.GetObject("columnControl2.Visible")));
            this.columnControl2.WidthPercent = 0;
            this.columnControl2.WidthPixel = 0;
            this.columnControl2.WidthTypInt = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
            this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
            this.groupBox1.BackColor = System.Drawing.SystemColors.Info;
            this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
            this.groupBox1.BorderColor = System.Drawing.Color.Red;
            this.groupBox1.BorderSize = 1;
            this.groupBox1.Controls.Add(this.labelRight);
            this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
            this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
            this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
            this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
            this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
            this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
            this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = resources.GetString("groupBox1.Text");
            this.groupBox1.TextColor = System.Drawing.Color.Red;
            this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
            // 
            // labelRight
            // 
            this.labelRight.AccessibleDescription = resources.GetString("labelRight.AccessibleDescription");
            this.labelRight.AccessibleName = resources.GetString("labelRight.AccessibleName");
            this.labelRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelRight.Anchor")));
            this.labelRight.AutoSize = ((bool)(resources.GetObject("labelRight.AutoSize")));
            this.labelRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelRight.Dock")));
            this.labelRight.Enabled = ((bool)(resources.GetObject("labelRight.Enabled")));
            this.labelRight.Font = ((System.Drawing.Font)(resources.GetObject("labelRight.Font")));
            this.labelRight.Image = ((System.Drawing.Image)(resources.GetObject("labelRight.Image")));
            this.labelRight.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelRight.ImageAlign")));
            this.labelRight.ImageIndex = ((int)(resources.GetObject("labelRight.ImageIndex")));
            this.labelRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelRight.ImeMode")));
            this.labelRight.Location = ((System.Drawing.Point)(resources.GetObject("labelRight.Location")));
            this.labelRight.Name = "labelRight";
            this.labelRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelRight.RightToLeft")));
            this.labelRight.Size = ((System.Drawing.Size)(resources.GetObject("labelRight.Size")));
            this.labelRight.TabIndex = ((int)(resources.GetObject("labelRight.TabIndex")));
            this.labelRight.Text = resources.GetString("labelRight.Text");
            this.labelRight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelRight.TextAlign")));
            this.labelRight.Visible = ((bool)(resources.GetObject("labelRight.Visible")));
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
            this.columnControl3.Controls.Add(this.groupBox2);
            this.columnControl3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControl3.Dock")));
            this.columnControl3.DockPadding.All = 7;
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
            this.columnControl3.WidthPercent = 0;
            this.columnControl3.WidthPixel = 0;
            this.columnControl3.WidthTypInt = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = resources.GetString("groupBox2.AccessibleDescription");
            this.groupBox2.AccessibleName = resources.GetString("groupBox2.AccessibleName");
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox2.Anchor")));
            this.groupBox2.BackColor = System.Drawing.SystemColors.Info;
            this.groupBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox2.BackgroundImage")));
            this.groupBox2.BorderColor = System.Drawing.Color.Blue;
            this.groupBox2.BorderSize = 1;
            this.groupBox2.Controls.Add(this.labelLeft);
            this.groupBox2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox2.Dock")));
            this.groupBox2.Enabled = ((bool)(resources.GetObject("groupBox2.Enabled")));
            this.groupBox2.Font = ((System.Drawing.Font)(resources.GetObject("groupBox2.Font")));
            this.groupBox2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox2.ImeMode")));
            this.groupBox2.Location = ((System.Drawing.Point)(resources.GetObject("groupBox2.Location")));
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox2.RightToLeft")));
            this.groupBox2.Size = ((System.Drawing.Size)(resources.GetObject("groupBox2.Size")));
            this.groupBox2.TabIndex = ((int)(resources.GetObject("groupBox2.TabIndex")));
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = resources.GetString("groupBox2.Text");
            this.groupBox2.TextColor = System.Drawing.Color.Blue;
            this.groupBox2.Visible = ((bool)(resources.GetObject("groupBox2.Visible")));
            // 
            // labelLeft
            // 
            this.labelLeft.AccessibleDescription = resources.GetString("labelLeft.AccessibleDescription");
            this.labelLeft.AccessibleName = resources.GetString("labelLeft.AccessibleName");
            this.labelLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelLeft.Anchor")));
            this.labelLeft.AutoSize = ((bool)(resources.GetObject("labelLeft.AutoSize")));
            this.labelLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelLeft.Dock")));
            this.labelLeft.Enabled = ((bool)(resources.GetObject("labelLeft.Enabled")));
            this.labelLeft.Font = ((System.Drawing.Font)(resources.GetObject("labelLeft.Font")));
            this.labelLeft.Image = ((System.Drawing.Image)(resources.GetObject("labelLeft.Image")));
            this.labelLeft.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLeft.ImageAlign")));
            this.labelLeft.ImageIndex = ((int)(resources.GetObject("labelLeft.ImageIndex")));
            this.labelLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelLeft.ImeMode")));
            this.labelLeft.Location = ((System.Drawing.Point)(resources.GetObject("labelLeft.Location")));
            this.labelLeft.Name = "labelLeft";
            this.labelLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelLeft.RightToLeft")));
            this.labelLeft.Size = ((System.Drawing.Size)(resources.GetObject("labelLeft.Size")));
            this.labelLeft.TabIndex = ((int)(resources.GetObject("labelLeft.TabIndex")));
            this.labelLeft.Text = resources.GetString("labelLeft.Text");
            this.labelLeft.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLeft.TextAlign")));
            this.labelLeft.Visible = ((bool)(resources.GetObject("labelLeft.Visible")));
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
            this.rowControl3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rowControl3.Dock")));
            this.rowControl3.Enabled = ((bool)(resources.GetObject("rowControl3.Enabled")));
            this.rowControl3.Font = ((System.Drawing.Font)(resources.GetObject("rowControl3.Font")));
            this.rowControl3.HeightPercent = 20;
            this.rowControl3.HeightPixel = 0;
            this.rowControl3.HeightTypeInt = 1;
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
            // imageSet
            // 
            this.imageSet.Images.AddRange(new System.Drawing.Image[] {
            ((System.Drawing.Image)(resources.GetObject("imageSet.Images")))});
            this.imageSet.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // FormFeedbackWiz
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
            this.Name = "FormFeedbackWiz";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Resize += new System.EventHandler(this.FormFeedback_Resize);
            this.tableControl1.ResumeLayout(false);
            this.rowControl1.ResumeLayout(false);
            this.columnControl1.ResumeLayout(false);
            this.rowControl2.ResumeLayout(false);
            this.columnControl2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.columnControl3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            
        }
		#endregion

		#region Private methods

		private void Initialize()
		{
			feedbackControl.Initialize();	
			
			// Display the results
			UpdatePanelStatus();
		}
		private IFeedbackManagerNode FeedbackManager
		{
			get
			{
				return GetFeedbackManager(SelectedSide);
			}
		}
		
		private IFeedbackManagerNode GetFeedbackManager(Side side)
		{
			return FittingTools.GetCurrentFitting(side).GetInSituNode().FeedbackManagerNode;
		}
				
		private Side SelectedSide
		{
			get
			{
				return feedbackControl.SelectedSide;
			}
		}

		private void UpdatePanelStatus()
		{
			// The array order maps side index 0 to labelLeft and index 1 to labelRight.
			Label[] status = new Label[] {labelLeft, labelRight };
		
			foreach(ESide eside in Side.Sides)
			{
				Side side = (Side)eside;
				IFittingNode fitting = FittingTools.GetCurrentFitting(side);
				Label statusLabel = status[(int)side];
				// Alignment and image are reset on every pass, so a left alignment or icon from an
				// earlier state does not carry over.
				statusLabel.TextAlign = ContentAlignment.MiddleCenter;
				statusLabel.Image = null;

				if (fitting != null)
				{	
					// The running message replaces threshold and canceller details only for the
					// side the control has selected; the other side still shows its stored state.
					if (_testRunning && side == feedbackControl.SelectedSide)
					{
						statusLabel.TextAlign = ContentAlignment.MiddleCenter;
						statusLabel.Text = GuiStrings.GetString("Msg.FeedbackTestRunning");
					
					}
					else
					{			
						if (GetFeedbackManager(side).IsFeedbackThresholdApplied)
						{
							statusLabel.TextAlign = ContentAlignment.MiddleLeft;
							statusLabel.Text = GuiStrings.GetString("Msg.FeedbackTestThresholdMeasured");
							statusLabel.Image = imageSet.Images[0];
						}
						else
						{
							statusLabel.Text = GuiStrings.GetString("Msg.FeedbackTestNotCompleted");
						}

						// This is checked independently of the threshold, so the canceller line is
						// appended as a second line under either the measured text or the
						// not-completed text.
						if (GetFeedbackManager(side).IsFeedbackCancellerEnabled)
						{
							statusLabel.TextAlign = ContentAlignment.MiddleLeft;
							statusLabel.Text += Environment.NewLine;
							statusLabel.Text += GuiStrings.GetString("Msg.FeedbackTestPhaseInverterActivated");
						}
					}
				}
				else
				{
					statusLabel.Text = GuiStrings.GetString("Text.NoInstrument");
				}
			}
		}
		private void UpdateValues()
		{
			UpdatePanelStatus();
		}

		#endregion

		#region Eventhandlers

		private void UpdateThemeColors()
		{
			Color color = GuiTheme.Current.GetColor( ThemeColors.Background2 );
		}

		private void FormFeedback_Resize(object sender, EventArgs e)
		{
			// center feedbackControl vertically
			feedbackControl.Top = (feedbackControl.Parent.Height - feedbackControl.Height) /2;
		}

		private void GuiTheme_Changed( object sender, EventArgs e )
		{
			UpdateThemeColors();
		}

		private void FittingTools_ProgramChanged( object sender, ProgramChangedEventArgs e )
		{
			// Only this hint re-runs Initialize; other program changes leave the panels as they
			// are.
			if( e.Hint == "ResetHI" )
				Initialize();
		}


		private void feedbackControl_ThresholdChanged(object sender, EventArgs e)
		{
			UpdateValues();
		}
		private void feedbackControl_TestStarted(object sender, EventArgs e)
		{
			_testRunning = true;
			UpdateValues();
		}

		private void feedbackControl_TestTerminated(object sender, EventArgs e)
		{
			_testRunning = false;
			UpdateValues();
		}
		#endregion	
	}
}
