/*
 * Plots, for one side, the rounded average volume correction of each automatic or manual program
 * across data logging sessions, with one graph line per program. Initialize stores the history,
 * side and mode, then InitControls rebuilds the graph. It walks the sessions in order, drops
 * programs absent from the current fitting, and adds points to lines that GetGraphLine finds or
 * creates. The largest absolute value sets a nearly symmetric y range. DrawAxis events from the
 * inner graph are passed on to subscribers of this control's DrawAxis event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.DataLoggingManager;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Graph showing the average volume corrections per program and data logging session.
	/// </summary>
	public class DataLoggingGraphAvVolCorr : UserControl
	{
		#region Internal classes

		public class AVCGraphControl : GraphControl
		{
			/// <summary>
			/// The zero line of the y grid is drawn two pixels wide so it stands out; every other
			/// grid line is one pixel wide.
			/// </summary>
			protected override Pen GetYGridLinePen(double val, bool hasLabel)
			{
				Color color = (hasLabel ? ColorGridLabel : ColorGrid);
				int w = 1;
				if (val == 0)
					w = 2;
				return new Pen(color, w);
			}
		}

		#endregion

		private AVCGraphControl graphControl;
		private GraphLine graphLine1;
		private GraphLine graphLine2;
		private GraphLine graphLine3;
		private GraphLine graphLine4;
		private ZalleRo.AppPlatform.Gui.Label labeldB;
		private RowControl rowControl3;
		private TableControl tableControl;
		private RowControl rowControl1;
		private ColumnControl columnControl2;

		/// <summary>
		/// Backing delegate for DrawAxis, raised from graphControl_DrawAxis.
		/// </summary>
		private event EventHandler el;
		public event EventHandler DrawAxis
		{
			add
			{
				el += value;
			}
			remove
			{
				el -= value;
			}
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private IDataLoggingHistoryNode _dlHistory;
		private bool _isAutomatic;
		private Side _side;

		public DataLoggingGraphAvVolCorr()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Must be called before PositionXAxisLines is read, since that property reads _dlHistory.
		/// </summary>
		public void Initialize(IDataLoggingHistoryNode dlHistory, Side side, bool isAutomatic)
		{
			_dlHistory = dlHistory;
			_isAutomatic = isAutomatic;
			_side = side;

			InitControls();
		}

		[Browsable(false)]
		public int[] PositionXAxisLines
		{
			get
			{
				List<int> xLines = new List<int>();
				// Yields one pixel position for each session index, from 0 to the session count
				// minus one, using the graph's own coordinate mapping.
				for (int i = 0; i < _dlHistory.Sessions.Length; i++)
				{
					xLines.Add(graphControl.GetXCoord(i));
				}
				return xLines.ToArray();
			}
		}

		[Browsable(false)]
		public RoundEdgeStyles RoundEdges
		{
			set { graphControl.RoundEdges = value; }
			get { return graphControl.RoundEdges; }
		}

		/// <summary>
		/// Only the legend text is blanked; each line's tool tip text is kept.
		/// </summary>
		[Browsable(false)]
		public void RemoveTextLegend()
		{
			foreach (GraphLine graphLine in graphControl.GraphLines)
			{
				graphLine.TextLegend = "";
			}
		}

		/// <summary>
		/// Initializes all controls with the data coming from the history node at startup.
		/// </summary>
		private void InitControls()
		{
			// This also removes the four placeholder lines added in InitializeComponent. With no
			// sessions the graph stays empty and keeps the designer's axis ranges.
			graphControl.GraphLines.Clear();

			if (_dlHistory.Sessions.Length == 0)
				return;

			graphControl.ColorAxis = SideColor.Get((int) _side);
			// Format of the tool tip
			graphControl.ToolTipFormat = "{1:F0} dB";

			graphControl.DrawAxis += new GraphControl.DrawAxisHandler(graphControl_DrawAxis);

			// Calculate values for axis scaling.
			double maxValue = 0d;
			int xCoord = 0;
			foreach (IDataLoggingSession dlSession in _dlHistory.Sessions)
			{
				// A session with no data for this side is skipped before xCoord++, so x counts
				// only sessions that have data.
				if (dlSession.GetDataLoggingData(_side) == null)
					continue;

				Dictionary<IProgramItem, double> avc = (_isAutomatic
					? dlSession.GetDataLoggingData(_side).AverageVolumeCorrectionsAutomaticPrograms
					: dlSession.GetDataLoggingData(_side).AverageVolumeCorrectionsManualPrograms);

				foreach (IProgramItem programItem in avc.Keys)
				{
					bool contains = false;
					// dl data may still have data points form removed programs
					foreach (IProgramNode pn in FittingUtils.GetCurrentFitting(_side).ProgramNodes)
					{
						if (pn.ProgramItem.Equals(programItem))
						{
							contains = true;
							break;
						}
					}
					if (!contains) continue;

					// For example, 0.7 becomes 0, -1.4 becomes -1, -2.6 becomes -3, and 2.5
					// becomes 2 because Math.Round rounds halves to even.
					double yVal = GetFormattedValue(avc[programItem]);

					// learningEnabled affects the tool tip only when the line is first created;
					// later sessions reuse that line unchanged.
					GraphLine graphLine = GetGraphLine(programItem, dlSession.GetDataLoggingData(_side).LearningEnabled);
					DataPoint dp = new DataPoint(xCoord, yVal);
					graphLine.DataPoints.Add(dp);
					if (Math.Abs(yVal) > maxValue)
						maxValue = Math.Abs(yVal);
				}
				xCoord++;
			}

			// Plotted values are whole numbers, so for a maximum of 4 the y range is -5.4 to 5.2.
			// Any maximum below 2 gives -3.4 to 3.2.
			int maxValueToadd = 3;
			if (maxValue >= 2)
				maxValueToadd = (int)maxValue + 1;

			graphControl.YAxis.RangeStart = -1 * maxValueToadd - 0.4;
			graphControl.YAxis.RangeEnd = maxValueToadd + 0.2;
			// Only the end of the x range is set; it stays fixed no matter how many sessions there
			// are.
			graphControl.XAxis.RangeEnd = 4.4;
		}

		/// <summary>
		/// Snaps a correction to whole dB, and anything with magnitude under 1 becomes 0.
		/// </summary>
		private double GetFormattedValue(double val)
		{
			// values with an absolute value below 1 are shown as 0
			if (Math.Abs(val) < 1d)
				return 0d;
			else
				return Math.Round(val, 0);
		}

		/// <summary>
		/// Looks up an existing line by matching its Tag against the program item. The n-th line
		/// created takes the n-th color and symbol, so the symbols repeat after five lines while
		/// the colors still differ.
		/// </summary>
		private GraphLine GetGraphLine(IProgramItem programItem, bool learningEnabled)
		{
			foreach (GraphLine graphLine in graphControl.GraphLines)
			{
				if (graphLine.Tag != null && programItem.Equals((IProgramItem)graphLine.Tag))
				{
					return graphLine;
				}
			}

			Color[] dataPointColors = 
				{Color.Green, Color.Gold, Color.BlueViolet, Color.Magenta, Color.Lime, Color.DeepPink, Color.Chocolate, Color.Yellow, Color.Blue, Color.Red};
			GraphLine.DataPointSymbols[] symbols =
				{GraphLine.DataPointSymbols.X, GraphLine.DataPointSymbols.Square, GraphLine.DataPointSymbols.Circle, GraphLine.DataPointSymbols.Triangle, GraphLine.DataPointSymbols.Diamond, GraphLine.DataPointSymbols.X, GraphLine.DataPointSymbols.Square, GraphLine.DataPointSymbols.Circle, GraphLine.DataPointSymbols.Triangle, GraphLine.DataPointSymbols.Diamond};

			GraphLine newGraphLine = new GraphLine();
			newGraphLine.Tag = programItem;
			newGraphLine.PenWidth = 1;
			string legend = DataLoggingTools.GetProgramString(FittingTools.GetCurrentFitting(_side).GetProgramNode(programItem.ProgramId), _isAutomatic);
			newGraphLine.TextLegend = legend;
			legend += "\n";
			legend += learningEnabled ? GuiStrings.GetString("DataLogging.UserPreferenceLearning") : GuiStrings.GetString("DataLogging.UserPreferenceTuning");
			newGraphLine.TextToolTip = legend;
			graphControl.GraphLines.Add(newGraphLine);
			newGraphLine.DataPointFillColor = newGraphLine.ColorPen = dataPointColors[graphControl.GraphLines.Count - 1];
			newGraphLine.DataPointSymbol = symbols[graphControl.GraphLines.Count - 1];
			return newGraphLine;
		}

		/// <summary>
		/// Passes the inner graph's sender and arguments through unchanged.
		/// </summary>
		private void graphControl_DrawAxis(object sender, GraphControl.DrawEventArgs e)
		{
			if (el != null)
				el(sender, e);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.graphControl = new DataLoggingGraphAvVolCorr.AVCGraphControl();
			this.graphLine1 = new ZalleRo.AppPlatform.Gui.GraphLine();
			this.graphLine2 = new ZalleRo.AppPlatform.Gui.GraphLine();
			this.graphLine3 = new ZalleRo.AppPlatform.Gui.GraphLine();
			this.graphLine4 = new ZalleRo.AppPlatform.Gui.GraphLine();
			this.labeldB = new ZalleRo.AppPlatform.Gui.Label();
			this.rowControl3 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.tableControl = new ZalleRo.AppPlatform.Gui.TableControl();
			this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.tableControl.SuspendLayout();
			this.rowControl1.SuspendLayout();
			this.columnControl2.SuspendLayout();
			this.SuspendLayout();
			// 
			// graphControl
			// 
			this.graphControl.BackColor = System.Drawing.Color.WhiteSmoke;
			this.graphControl.BorderBottom = 20;
			this.graphControl.BorderRight = 20;
			this.graphControl.BorderTop = 30;
			this.graphControl.ColorBorder = System.Drawing.Color.WhiteSmoke;
			this.graphControl.ColorGrid = System.Drawing.Color.Gainsboro;
			this.graphControl.ColorGridLabel = System.Drawing.Color.Gainsboro;
			this.graphControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.graphControl.EdgeSize = new System.Drawing.Size(8, 8);
			this.graphControl.GraphLines.Add(this.graphLine1);
			this.graphControl.GraphLines.Add(this.graphLine2);
			this.graphControl.GraphLines.Add(this.graphLine3);
			this.graphControl.GraphLines.Add(this.graphLine4);
			this.graphControl.KeepAspectRatio = false;
			this.graphControl.LegendSelectEnabled = false;
			this.graphControl.Location = new System.Drawing.Point(0, 0);
			this.graphControl.Name = "graphControl";
			this.graphControl.Size = new System.Drawing.Size(624, 448);
			this.graphControl.TabIndex = 5;
			this.graphControl.TextCaption = "";
			this.graphControl.XAxis = new ZalleRo.AppPlatform.Gui.Axis(this.graphControl, -0.2, 4.2, false, 1, 1, 0, 0, "", "", "");
			this.graphControl.YAxis = new ZalleRo.AppPlatform.Gui.Axis(this.graphControl, -6.6, 6.6, false, 1, 1, 1, 0, "", "", "");
			// 
			// graphLine1
			// 
			this.graphLine1.ColorFill = System.Drawing.Color.Chocolate;
			this.graphLine1.ColorPen = System.Drawing.Color.Chocolate;
			this.graphLine1.DataPointFillColor = System.Drawing.Color.Chocolate;
			this.graphLine1.DataPoints.AddRange(new ZalleRo.AppPlatform.Gui.DataPoint[] {
																								new ZalleRo.AppPlatform.Gui.DataPoint(0, 0, ZalleRo.AppPlatform.Gui.GraphLine.DataPointSymbols.None),
																								new ZalleRo.AppPlatform.Gui.DataPoint(4, 0, ZalleRo.AppPlatform.Gui.GraphLine.DataPointSymbols.None)});
			this.graphLine1.DataPointSize = new System.Drawing.Size(8, 8);
			this.graphLine1.DataPointSymbol = ZalleRo.AppPlatform.Gui.GraphLine.DataPointSymbols.Circle;
			this.graphLine1.PenWidth = 1;
			this.graphLine1.TextLegend = "Calm Situation";
			// 
			// graphLine2
			// 
			this.graphLine2.ColorFill = System.Drawing.Color.Green;
			this.graphLine2.ColorPen = System.Drawing.Color.Green;
			this.graphLine2.DataPointFillColor = System.Drawing.Color.Green;
			this.graphLine2.DataPoints.AddRange(new ZalleRo.AppPlatform.Gui.DataPoint[] {
																								new ZalleRo.AppPlatform.Gui.DataPoint(0, 1, ZalleRo.AppPlatform.Gui.GraphLine.DataPointSymbols.None),
																								new ZalleRo.AppPlatform.Gui.DataPoint(4, 1, ZalleRo.AppPlatform.Gui.GraphLine.DataPointSymbols.None)});
			this.graphLine2.DataPointSize = new System.Drawing.Size(8, 8);
			this.graphLine2.DataPointSymbol = ZalleRo.AppPlatform.Gui.GraphLine.DataPointSymbols.X;
			this.graphLine2.PenWidth = 1;
			this.graphLine2.TextLegend = "Music";
			// 
			// graphLine3
			// 
			this.graphLine3.ColorFill = System.Drawing.Color.Gold;
			this.graphLine3.ColorPen = System.Drawing.Color.Gold;
			this.graphLine3.DataPointFillColor = System.Drawing.Color.Gold;
			this.graphLine3.DataPoints.AddRange(new ZalleRo.AppPlatform.Gui.DataPoint[] {
																								new ZalleRo.AppPlatform.Gui.DataPoint(0, 2, ZalleRo.AppPlatform.Gui.GraphLine.DataPointSymbols.None),
																								new ZalleRo.AppPlatform.Gui.DataPoint(4, 2, ZalleRo.AppPlatform.Gui.GraphLine.DataPointSymbols.None)});
			this.graphLine3.DataPointSize = new System.Drawing.Size(8, 8);
			this.graphLine3.DataPointSymbol = ZalleRo.AppPlatform.Gui.GraphLine.DataPointSymbols.Square;
			this.graphLine3.PenWidth = 1;
			this.graphLine3.TextLegend = "Speech in Noise";
			// 
			// graphLine4
			// 
			this.graphLine4.ColorFill = System.Drawing.Color.BlueViolet;
			this.graphLine4.ColorPen = System.Drawing.Color.BlueViolet;
			this.graphLine4.DataPointFillColor = System.Drawing.Color.BlueViolet;
			this.graphLine4.DataPoints.AddRange(new ZalleRo.AppPlatform.Gui.DataPoint[] {
																								new ZalleRo.AppPlatform.Gui.DataPoint(0, 3, ZalleRo.AppPlatform.Gui.GraphLine.DataPointSymbols.None),
																								new ZalleRo.AppPlatform.Gui.DataPoint(4, 3, ZalleRo.AppPlatform.Gui.GraphLine.DataPointSymbols.None)});
			this.graphLine4.DataPointSize = new System.Drawing.Size(8, 8);
			this.graphLine4.DataPointSymbol = ZalleRo.AppPlatform.Gui.GraphLine.DataPointSymbols.Diamond;
			this.graphLine4.PenWidth = 1;
			this.graphLine4.TextLegend = "Noise";
			// 
			// labeldB
			// 
			this.labeldB.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labeldB.Location = new System.Drawing.Point(0, 4);
			this.labeldB.Name = "labeldB";
			this.labeldB.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
			this.labeldB.Size = new System.Drawing.Size(29, 23);
			this.labeldB.TabIndex = 7;
			this.labeldB.Text = "dB";
			this.labeldB.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// rowControl3
			// 
			this.rowControl3.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.rowControl3.Location = new System.Drawing.Point(0, 50);
			this.rowControl3.Name = "rowControl3";
			this.rowControl3.Size = new System.Drawing.Size(200, 50);
			this.rowControl3.TabIndex = 2;
			// 
			// tableControl
			// 
			this.tableControl.Controls.Add(this.rowControl1);
			this.tableControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableControl.Location = new System.Drawing.Point(0, 0);
			this.tableControl.Name = "tableControl";
			this.tableControl.Rows.Add(this.rowControl1);
			this.tableControl.Size = new System.Drawing.Size(624, 448);
			this.tableControl.TabIndex = 8;
			// 
			// rowControl1
			// 
			this.rowControl1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.rowControl1.Columns.Add(this.columnControl2);
			this.rowControl1.Controls.Add(this.columnControl2);
			this.rowControl1.Location = new System.Drawing.Point(0, 0);
			this.rowControl1.Name = "rowControl1";
			this.rowControl1.Size = new System.Drawing.Size(624, 448);
			this.rowControl1.TabIndex = 0;
			// 
			// columnControl2
			// 
			this.columnControl2.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.columnControl2.Controls.Add(this.labeldB);
			this.columnControl2.Controls.Add(this.graphControl);
			this.columnControl2.Location = new System.Drawing.Point(0, 0);
			this.columnControl2.Name = "columnControl2";
			this.columnControl2.Size = new System.Drawing.Size(624, 448);
			this.columnControl2.TabIndex = 1;
			// 
			// DataLoggingGraphAvVolCorr
			// 
			this.Controls.Add(this.tableControl);
			this.Name = "DataLoggingGraphAvVolCorr";
			this.Size = new System.Drawing.Size(624, 448);
			this.tableControl.ResumeLayout(false);
			this.rowControl1.ResumeLayout(false);
			this.columnControl2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
