/*
 * A user control that shows four rows of data-logging figures (logging start, logging end, total
 * hours, hours per day) for two sides, with a header label above each side. The constructor builds
 * the designer controls, groups the four row controls and their per-side value labels into arrays,
 * and rounds the outer corners of the first row. Initialize fills the row captions and, for each
 * side, either the logged values or empty text. The layout properties push widths down to every
 * row and reposition the headers, and resizing repositions the headers again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
	public class DataLoggingUsageBinaural : UserControl
	{
		// format string to format floats
		const string _fmtValues = "F0";

		private DataLoggingHelper _dlHelper;

		#region Designer Items
		private ZalleRo.AppPlatform.Gui.Label labelLeft;
		private ZalleRo.AppPlatform.Gui.Label labelRight;
		private ZalleRo.AppPlatform.Gui.TableControl tableControlMain;
		private ZalleRo.AppPlatform.Gui.RowControl rowControl1;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl1;
		private ZalleRo.AppPlatform.Gui.RowControl rowControl2;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl2;
		private ZalleRo.AppPlatform.Gui.RowControl rowControl3;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl3;
		private ZalleRo.AppPlatform.Gui.RowControl rowControl4;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl4;
		private DataLoggingUsage dataLoggingStart;
		private DataLoggingUsage dataLoggingEnd;
		private DataLoggingUsage dataLoggingHours;
		private DataLoggingUsage dataLoggingHoursPerDay;
        private System.ComponentModel.Container components;

		#endregion Designer Items

		// helper label arrays
		ZalleRo.AppPlatform.Gui.Label[]	_dataLoggingStartLabels;
		ZalleRo.AppPlatform.Gui.Label[]	_dataLoggingEndLabels;
		ZalleRo.AppPlatform.Gui.Label[]	_dataLoggingHoursLabels;
		ZalleRo.AppPlatform.Gui.Label[]	_dataLoggingHoursPerDayLabels;

		// helper array to handle all DataLoggingUsage control
		DataLoggingUsage[] _dataLoggingUsageItems;

		#region layouting
		int widthLabelLeftAndRight = 100;
		int gapWidth = 8;

		#endregion 'layouting'

		#region constructors/destructors
		public DataLoggingUsageBinaural()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Double buffering with all painting done in WM_PAINT avoids flicker when the control
			// and its many child labels repaint.
			this.SetStyle( ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

			// create helper list for all DataLoggingUsage controls
			_dataLoggingUsageItems = new DataLoggingUsage[]{dataLoggingStart, dataLoggingEnd, dataLoggingHours, dataLoggingHoursPerDay};

			// create helper list for labels
			_dataLoggingStartLabels = new ZalleRo.AppPlatform.Gui.Label[]{dataLoggingStart.LabelRight, dataLoggingStart.LabelLeft};
			// Each array holds the right label first and the left label second, and Initialize
			// indexes these arrays with a Side, so this order must match the index each Side
			// converts to.
			_dataLoggingEndLabels = new ZalleRo.AppPlatform.Gui.Label[]{dataLoggingEnd.LabelRight, dataLoggingEnd.LabelLeft};
			_dataLoggingHoursLabels = new ZalleRo.AppPlatform.Gui.Label[]{dataLoggingHours.LabelRight, dataLoggingHours.LabelLeft};
			_dataLoggingHoursPerDayLabels = new ZalleRo.AppPlatform.Gui.Label[]{dataLoggingHoursPerDay.LabelRight, dataLoggingHoursPerDay.LabelLeft};


			// Only the corner rounding is applied here; the row widths and the header colours and
			// positions come from LayoutAll or OnResize.
			LayoutDataLoggingStart();
		}
		#endregion 'constructors/destructors'

		#region 'layouting'

		/// <summary>
		/// Width of the left and right labels
		/// </summary>
		[Description("Width of the left and right labels.")]
		[DefaultValue(100)]
		public int WidthLabelLeftAndRight
		{
			get { return widthLabelLeftAndRight; }
			set
			{
				// Assigning the current value does nothing, so no relayout happens.
				if (widthLabelLeftAndRight != value)
				{
					widthLabelLeftAndRight = value;
					// Copies the new width into all four rows and then repositions the headers,
					// which depend on the first row's panels.
					LayoutAll();
				}
			}
		}

		/// <summary>
		/// Width between left/right labels and the center labels
		/// </summary>
		[Description("Width between left/right labels and the center labels.")]
		[DefaultValue(8)]
		public int GapWidth
		{
			get { return gapWidth; }
			set
			{
				if (gapWidth != value)
				{
					gapWidth = value;
					LayoutAll();
				}
			}
		}

		/// <summary>
		/// Stored only in the table control; unlike the other two properties it does not call
		/// LayoutAll, so the header height, which uses Space, changes on the next resize or width
		/// change.
		/// </summary>
		[DefaultValue(4)]
		[Description("Space between rows.")]
		public int Space
		{
			get { return tableControlMain.Space; }
			set
			{
				if (tableControlMain.Space != value)
				{
					tableControlMain.Space = value;
				}
			}
		}
		#endregion 'layouting'

		#region public items
		/// <summary>
		/// Must run before the labels show data; it can be called again, because each side's labels
		/// are overwritten or cleared on every call.
		/// </summary>
		public void Initialize(DataLoggingHelper dlHelper)
		{
			_dlHelper = dlHelper;
			dataLoggingStart.LabelCenter.Text = GuiStrings.GetString("Text.DataLogging.LoggingStart");
			dataLoggingEnd.LabelCenter.Text = GuiStrings.GetString("Text.DataLogging.LoggingEnd");
			dataLoggingHours.LabelCenter.Text = GuiStrings.GetString("Text.DataLogging.LoggingHours");
			dataLoggingHoursPerDay.LabelCenter.Text = GuiStrings.GetString("Text.DataLogging.LoggingHoursPerDay");

			foreach (Side side in Side.Sides)
			{
				// A side shows values only when it has a current fitting and the helper reports
				// logging data for it; otherwise its labels are cleared so that no values remain
				// from an earlier call.
				if (FittingTools.GetCurrentFitting(side) != null && _dlHelper.HasLoggingData(side))
				{
					_dataLoggingStartLabels[side].Text = _dlHelper.DLProvider(side).LoggingStart.ToShortDateString();
					_dataLoggingEndLabels[side].Text = _dlHelper.DLProvider(side).LoggingEnd.ToShortDateString();
					// Example: HoursUsage 12.6 rounds to 13 and displays as "13" followed by the
					// localized hours text.
					_dataLoggingHoursLabels[side].Text = GetFormattedFloatValue(_dlHelper.DLProvider(side).HoursUsage).ToString(_fmtValues) + " " + GuiStrings.GetString("Text.DataLogging.Hours");
					_dataLoggingHoursPerDayLabels[side].Text = GetFormattedFloatValue(_dlHelper.DLProvider(side).AverageUsage).ToString(_fmtValues) + " "+ GuiStrings.GetString("Text.DataLogging.HoursPerDay");
				}
				else
				{
					_dataLoggingStartLabels[side].Text = "";
					_dataLoggingEndLabels[side].Text = "";
					_dataLoggingHoursLabels[side].Text = "";
					_dataLoggingHoursPerDayLabels[side].Text = "";
				}
			}
		}

		/// <summary>
		/// float value will be rounded of and format to " 0"
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		private float GetFormattedFloatValue(double val)
		{
			// Math.Round rounds midpoints to the even number by default, so 2.5 gives 2 and 3.5
			// gives 4. Any result of 0 or below becomes 0.01, which the "F0" format then shows as
			// "0".
			float retVal = (float)System.Math.Round(val, 0);
			if (retVal <= 0)
				retVal = 0.01f;

			return retVal;
		}



		#endregion 'public items'

		#region private items

		#region layout items

		/// <summary>
		/// Header background used outside the wizard; in the wizard the side colour is used
		/// instead.
		/// </summary>
		private Color LabelBackColor
		{
			get { return Color.WhiteSmoke; }
		}

		/// <summary>
		/// Layout all controls
		/// </summary>
		private void LayoutAll()
		{
			// The rows are updated first so that LayoutSideLabels reads the first row's panel
			// positions after the new widths have been applied.
			LayoutDataLoggingUsageItems();
			LayoutDataLoggingStart();
			LayoutSideLabels();
		}

		/// <summary>
		/// layout items of the DataLoggingUsage controls
		/// </summary>
		private void LayoutDataLoggingUsageItems()
		{
			foreach(DataLoggingUsage dataLoggingUsage in _dataLoggingUsageItems)
			{
				dataLoggingUsage.GapWidth = GapWidth;
				dataLoggingUsage.WidthLabelLeftAndRight = WidthLabelLeftAndRight;
			}
		}

		/// <summary>
		/// layout the first DataLoggingUsage control
		/// </summary>
		private void LayoutDataLoggingStart()
		{
			// Only the first row gets rounded outer corners, on the left edge of its left panel
			// and the right edge of its right panel.
			dataLoggingStart.PanelLeft.RoundEdges = RoundEdgeStyles.RoundTopLeft | RoundEdgeStyles.RoundBottomLeft;
			dataLoggingStart.PanelRight.RoundEdges = RoundEdgeStyles.RoundTopRight | RoundEdgeStyles.RoundBottomRight;
		}

		/// <summary>
		/// layout the left and right labels
		/// </summary>
		private void LayoutSideLabels()
		{
			// Outside the wizard the headers are light with side-coloured text; inside it the
			// colours are swapped, with the side colour as background and the wizard theme's back
			// colour as text.
			if (!CommonData.IsWizard)
			{
				labelRight.BackColor = LabelBackColor;
				labelLeft.BackColor = LabelBackColor;

				labelRight.ForeColor = SideColor.Get(Side.Right);
				labelLeft.ForeColor = SideColor.Get(Side.Left);
			}
			else
			{
				labelRight.BackColor = SideColor.Get(Side.Right);
				labelLeft.BackColor = SideColor.Get(Side.Left);

				labelRight.ForeColor = GuiTheme.Wizard.GetColor(ThemeColors.Back);
				labelLeft.ForeColor = labelRight.ForeColor;
			}

			// labelRight is right-aligned to the first row's left panel, and labelLeft is
			// left-aligned to its right panel.
			labelRight.Left = dataLoggingStart.PanelLeft.Right - labelRight.Width;

			labelLeft.Left = dataLoggingStart.PanelRight.Left;
			labelRight.Top = 0;
			labelLeft.Top = 0;

			// Example: with the table at top 30 and Space 4, the headers are 35 pixels high and
			// reach 5 pixels below the table's top edge.
			labelRight.Height = tableControlMain.Top + tableControlMain.Space + 1;
			labelLeft.Height = labelRight.Height;
		}
		#endregion 'layout items'

		#region virtual functions
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			// The first row's panels can move when the control is resized, so the headers are
			// realigned with them.
			LayoutSideLabels();
		}
		#endregion 'virtual functions'

		#endregion 'private items'

		#region 'designer items'
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are disposed only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataLoggingUsageBinaural));
            this.labelLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.labelRight = new ZalleRo.AppPlatform.Gui.Label();
            this.tableControlMain = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.dataLoggingStart = new ZalleRo.FittingApp.Fentanix.DataLoggingUsage();
            this.rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.dataLoggingEnd = new ZalleRo.FittingApp.Fentanix.DataLoggingUsage();
            this.rowControl3 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.dataLoggingHours = new ZalleRo.FittingApp.Fentanix.DataLoggingUsage();
            this.rowControl4 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl4 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.dataLoggingHoursPerDay = new ZalleRo.FittingApp.Fentanix.DataLoggingUsage();
            this.tableControlMain.SuspendLayout();
            this.rowControl1.SuspendLayout();
            this.columnControl1.SuspendLayout();
            this.rowControl2.SuspendLayout();
            this.columnControl2.SuspendLayout();
            this.rowControl3.SuspendLayout();
            this.columnControl3.SuspendLayout();
            this.rowControl4.SuspendLayout();
            this.columnControl4.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelLeft
            // 
            this.labelLeft.FontSize = ZalleRo.AppPlatform.Gui.FontSize.MediumPlus;
            this.labelLeft.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelLeft.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.labelLeft, "labelLeft");
            this.labelLeft.Name = "labelLeft";
            this.labelLeft.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.RoundTopBottomLeft;
            // 
            // labelRight
            // 
            this.labelRight.FontSize = ZalleRo.AppPlatform.Gui.FontSize.MediumPlus;
            this.labelRight.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelRight.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.labelRight, "labelRight");
            this.labelRight.Name = "labelRight";
            this.labelRight.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.RoundTopBottomLeft;
            // 
            // tableControlMain
            // 
            resources.ApplyResources(this.tableControlMain, "tableControlMain");
            this.tableControlMain.Controls.Add(this.rowControl1);
            this.tableControlMain.Controls.Add(this.rowControl2);
            this.tableControlMain.Controls.Add(this.rowControl3);
            this.tableControlMain.Controls.Add(this.rowControl4);
            this.tableControlMain.Name = "tableControlMain";
            this.tableControlMain.Rows.Add(this.rowControl1);
            this.tableControlMain.Rows.Add(this.rowControl2);
            this.tableControlMain.Rows.Add(this.rowControl3);
            this.tableControlMain.Rows.Add(this.rowControl4);
            this.tableControlMain.Space = 4;
            // 
            // rowControl1
            // 
            resources.ApplyResources(this.rowControl1, "rowControl1");
            this.rowControl1.Columns.Add(this.columnControl1);
            this.rowControl1.Controls.Add(this.columnControl1);
            this.rowControl1.Name = "rowControl1";
            // 
            // columnControl1
            // 
            resources.ApplyResources(this.columnControl1, "columnControl1");
            this.columnControl1.Controls.Add(this.dataLoggingStart);
            this.columnControl1.Name = "columnControl1";
            // 
            // dataLoggingStart
            // 
            resources.ApplyResources(this.dataLoggingStart, "dataLoggingStart");
            this.dataLoggingStart.Name = "dataLoggingStart";
            // 
            // rowControl2
            // 
            resources.ApplyResources(this.rowControl2, "rowControl2");
            this.rowControl2.Columns.Add(this.columnControl2);
            this.rowControl2.Controls.Add(this.columnControl2);
            this.rowControl2.Name = "rowControl2";
            // 
            // columnControl2
            // 
            resources.ApplyResources(this.columnControl2, "columnControl2");
            this.columnControl2.Controls.Add(this.dataLoggingEnd);
            this.columnControl2.Name = "columnControl2";
            // 
            // dataLoggingEnd
            // 
            resources.ApplyResources(this.dataLoggingEnd, "dataLoggingEnd");
            this.dataLoggingEnd.Name = "dataLoggingEnd";
            // 
            // rowControl3
            // 
            resources.ApplyResources(this.rowControl3, "rowControl3");
            this.rowControl3.Columns.Add(this.columnControl3);
            this.rowControl3.Controls.Add(this.columnControl3);
            this.rowControl3.Name = "rowControl3";
            // 
            // columnControl3
            // 
            resources.ApplyResources(this.columnControl3, "columnControl3");
            this.columnControl3.Controls.Add(this.dataLoggingHours);
            this.columnControl3.Name = "columnControl3";
            // 
            // dataLoggingHours
            // 
            resources.ApplyResources(this.dataLoggingHours, "dataLoggingHours");
            this.dataLoggingHours.Name = "dataLoggingHours";
            // 
            // rowControl4
            // 
            resources.ApplyResources(this.rowControl4, "rowControl4");
            this.rowControl4.Columns.Add(this.columnControl4);
            this.rowControl4.Controls.Add(this.columnControl4);
            this.rowControl4.Name = "rowControl4";
            // 
            // columnControl4
            // 
            resources.ApplyResources(this.columnControl4, "columnControl4");
            this.columnControl4.Controls.Add(this.dataLoggingHoursPerDay);
            this.columnControl4.Name = "columnControl4";
            // 
            // dataLoggingHoursPerDay
            // 
            resources.ApplyResources(this.dataLoggingHoursPerDay, "dataLoggingHoursPerDay");
            this.dataLoggingHoursPerDay.Name = "dataLoggingHoursPerDay";
            // 
            // DataLoggingUsageBinaural
            // 
            this.Controls.Add(this.labelRight);
            this.Controls.Add(this.labelLeft);
            this.Controls.Add(this.tableControlMain);
            this.Name = "DataLoggingUsageBinaural";
            resources.ApplyResources(this, "$this");
            this.tableControlMain.ResumeLayout(false);
            this.rowControl1.ResumeLayout(false);
            this.columnControl1.ResumeLayout(false);
            this.rowControl2.ResumeLayout(false);
            this.columnControl2.ResumeLayout(false);
            this.rowControl3.ResumeLayout(false);
            this.columnControl3.ResumeLayout(false);
            this.rowControl4.ResumeLayout(false);
            this.columnControl4.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion 'Component Designer generated code'

		#endregion 'designer items'
	}
}
