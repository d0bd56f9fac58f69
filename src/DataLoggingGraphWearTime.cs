/*
 * Plots the rounded average daily usage of each data-logging session as one graph line per side,
 * and reports the pixel x positions of the plotted points so that other controls can line up with
 * them. Initialize stores the history and side, then InitControls clears the designer's sample
 * lines. It adds one point per session for each side that has a current fitting and valid data,
 * and sizes the y axis from the lowest and highest values. GetGraphLine creates each line on first
 * use, keyed by the side held in its Tag. Axis drawing by the inner graph is passed on through
 * this control's own DrawAxis event.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.DataLoggingManager;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Graph of the average daily wear time per visit.
    /// </summary>
    public class DataLoggingGraphWearTime : System.Windows.Forms.UserControl
    {
        private ZalleRo.AppPlatform.Gui.GraphControl graphControl;
        private ZalleRo.AppPlatform.Gui.GraphLine graphLine1;
        private ZalleRo.AppPlatform.Gui.GraphLine graphLine2;
        private ZalleRo.AppPlatform.Gui.Label labelHDay;
        private ZalleRo.AppPlatform.Gui.TableControl tableControl1;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl1;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Holds the subscribers of DrawAxis; graphControl_DrawAxis invokes it whenever the inner
        /// graph draws its axes.
        /// </summary>
        private EventHandler em;
        public event EventHandler DrawAxis
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { em += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { em -= value; }
        }

        public DataLoggingGraphWearTime()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        IDataLoggingHistoryNode _dlHistory;
        Side _side;
        /// <summary>
        /// Stores both inputs and then rebuilds all graph lines from them.
        /// </summary>
        public void Initialize(IDataLoggingHistoryNode dlHistory, Side side)
        {
            _dlHistory = dlHistory;
            _side = side;
            InitControls();
        }

        /// <summary>
        /// The positions of the x-axis lines
        /// </summary>
        [Browsable(false)]
        public int[] PositionXAxisLines
        {
            get
            {
                // Keys are x pixel coordinates, so the list yields distinct values in ascending
                // order; the stored values are unused placeholders. Lines with points at x 40,120
                // and 40,200 give 40,120,200.
                SortedList sortedList = new SortedList(5);
                
                foreach (GraphLine graphLine in graphControl.GraphLines)
                {
                    // These are pixel positions computed by the graph control, not session
                    // indexes.
                    Point[] pointList = graphControl.GetCoords(graphLine);

                    foreach (Point point in pointList)
                    {
                        if (!sortedList.ContainsKey(point.X))
                            sortedList.Add(point.X, "");
                    }
                }

                int[] result = new int[sortedList.Count];
                sortedList.Keys.CopyTo(result, 0);
                return result;

            }

        }

        private void InitControls()
        {
            // clear data
            graphControl.GraphLines.Clear();

            // return if no data available
            if (_dlHistory.Sessions.Length==0)
                return;

            // label "H/day"
            this.labelHDay.Text = GuiStrings.GetString("Text.DataLogging.HoursPerDay");

            // define tooltip
            graphControl.ToolTipFormat = "{1:F0} " + GuiStrings.GetString("Text.DataLogging.HoursPerDay");

            // we need to know when axis are drawed
            graphControl.DrawAxis += new GraphControl.DrawAxisHandler(this.graphControl_DrawAxis);

            // Serves as the x value and counts every session, including sessions with no plotted
            // point, so point x values stay equal to the session's position in Sessions.
            int numSessions = 0;
            double max = 0;
            // Starts above any hours value so the first plotted value replaces it; if nothing is
            // plotted, min stays 100 and max stays 0.
            double min = 100;

            foreach (IDataLoggingSession session in _dlHistory.Sessions)
            {
                foreach (Side side in _side)
                {
                    if (FittingTools.GetCurrentFitting(side)!=null)
                    {
                        if (session.GetDataLoggingData(side) != null)
                        {
                            double average = session.GetDataLoggingData(side).AverageUsage;
                            // Skips only this side of this session; the other side and later
                            // sessions are still plotted.
                            if (average == DataLoggingData.InvalidDataLoggingData)
                                continue;

                            // Rounds to whole hours with Math.Round's default midpoint rule, so
                            // 7.6 becomes 8 and 2.5 becomes 2.
                            average = GetFormattedValue(average);

                            // get appropriate graphLine
                            GraphLine graphLine = GetGraphLine(side);

                            // add session data to graph
                            DataPoint dp = new DataPoint(numSessions, average);
                            graphLine.DataPoints.Add(dp);

                            // save maximum value
                            if (average > max)
                                max = average;

                            // save minimum value
                            if (average < min)
                                min = average;
                        }
                    }
                }
                
                numSessions++;
            }
            
            // setting y axes layout
            int yRangeMax = 24;
            // The default range is 0 to 24. A maximum in [4, 22) sets the top to its whole part
            // plus 2, so 9.0 gives 11, and a minimum above 6 raises the bottom to 6. With nothing
            // plotted, min is 100 and max is 0, so the range becomes 6 to 24.
            int yRangeMin = 0;
            if (max >= 4 && max < 22)
                yRangeMax = (int)max+2;
            if (min > 6)
                yRangeMin = 6;
            // Widens the range slightly, so a 6 to 11 range becomes 5.6 to 11.2.
            graphControl.YAxis.RangeStart = yRangeMin - 0.4;
            graphControl.YAxis.RangeEnd = yRangeMax + 0.2; 
            // Session indexes 0 to 4 fit inside this end; points of later sessions fall beyond it.
            graphControl.XAxis.RangeEnd = 4.4;
            
        }

        private double GetFormattedValue(double val)
        {
            return Math.Round(val, 0);
        }

        /// <summary>
        /// Returns the existing line whose Tag equals the side, otherwise creates, styles and adds
        /// a new one. The symbol is chosen by the line count after the add, so the first line
        /// created gets UpArrow and the second gets Circle.
        /// </summary>
        private GraphLine GetGraphLine(Side side)
        {
            foreach (GraphLine graphLine in graphControl.GraphLines)
                if (graphLine.Tag != null && (Side)graphLine.Tag == side)
                    return graphLine;

            GraphLine.DataPointSymbols[] dataPointSymbols = new GraphLine.DataPointSymbols[] { GraphLine.DataPointSymbols.UpArrow, GraphLine.DataPointSymbols.Circle };

            GraphLine result = new GraphLine();
            result.Tag = side;
            result.PenWidth = 1;
            result.TextToolTip = result.TextLegend = side == Side.Left ? GuiStrings.GetString("SideLabel.L") : GuiStrings.GetString("SideLabel.R");
            graphControl.GraphLines.Add(result);
            result.DataPointFillColor = result.ColorPen = SideColor.Get((int)side);
            result.DataPointSymbol = dataPointSymbols[graphControl.GraphLines.Count - 1];
            return result;
        }

        /// <summary>
        /// Relays the inner graph's axis-draw event to this control's DrawAxis subscribers, with
        /// the original sender and arguments.
        /// </summary>
        private void graphControl_DrawAxis(object sender, GraphControl.DrawEventArgs e)
        {
            if (em != null)
                em(sender, e);
        }

        #region clean up
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.graphControl = new ZalleRo.AppPlatform.Gui.GraphControl();
            this.graphLine1 = new ZalleRo.AppPlatform.Gui.GraphLine();
            this.graphLine2 = new ZalleRo.AppPlatform.Gui.GraphLine();
            this.labelHDay = new ZalleRo.AppPlatform.Gui.Label();
            this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.tableControl1.SuspendLayout();
            this.rowControl1.SuspendLayout();
            this.columnControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // graphControl
            // 
            this.graphControl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.graphControl.BorderBottom = 20;
            this.graphControl.BorderRight = 20;
            this.graphControl.BorderTop = 30;
            this.graphControl.ColorAxis = System.Drawing.Color.DimGray;
            this.graphControl.ColorBorder = System.Drawing.Color.WhiteSmoke;
            this.graphControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphControl.EdgeSize = new System.Drawing.Size(8, 8);
            this.graphControl.FontCaption = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.graphControl.GraphLines.Add(this.graphLine1);
            this.graphControl.GraphLines.Add(this.graphLine2);
            this.graphControl.KeepAspectRatio = false;
            this.graphControl.LegendSelectEnabled = false;
            this.graphControl.Location = new System.Drawing.Point(0, 0);
            this.graphControl.Name = "graphControl";
            this.graphControl.RoundEdges = ((ZalleRo.AppPlatform.Gui.RoundEdgeStyles)((ZalleRo.AppPlatform.Gui.RoundEdgeStyles.TopLeft | ZalleRo.AppPlatform.Gui.RoundEdgeStyles.TopRight)));
            this.graphControl.Size = new System.Drawing.Size(552, 368);
            this.graphControl.TabIndex = 5;
            this.graphControl.TextCaption = "";
            this.graphControl.XAxis = new ZalleRo.AppPlatform.Gui.Axis(this.graphControl, -0.2, 4.2, false, 1, 1, 0, 0, "", "", "");
            this.graphControl.YAxis = new ZalleRo.AppPlatform.Gui.Axis(this.graphControl, 5, 24, false, 1, 1, 1, 0, "", "", "");
            // 
            // graphLine1
            // 
            this.graphLine1.ColorFill = System.Drawing.Color.Red;
            this.graphLine1.ColorPen = System.Drawing.Color.Red;
            this.graphLine1.DataPointFillColor = System.Drawing.Color.Red;
            this.graphLine1.DataPoints.AddRange(new ZalleRo.AppPlatform.Gui.DataPoint[] {
                                                                                  new ZalleRo.AppPlatform.Gui.DataPoint(0, 10, ZalleRo.AppPlatform.Gui.GraphLine.DataPointSymbols.None),
                                                                                  new ZalleRo.AppPlatform.Gui.DataPoint(4, 10, ZalleRo.AppPlatform.Gui.GraphLine.DataPointSymbols.None)});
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
                                                                                  new ZalleRo.AppPlatform.Gui.DataPoint(0, 13, ZalleRo.AppPlatform.Gui.GraphLine.DataPointSymbols.None),
                                                                                  new ZalleRo.AppPlatform.Gui.DataPoint(4, 15, ZalleRo.AppPlatform.Gui.GraphLine.DataPointSymbols.None)});
            this.graphLine2.DataPointSize = new System.Drawing.Size(8, 8);
            this.graphLine2.DataPointSymbol = ZalleRo.AppPlatform.Gui.GraphLine.DataPointSymbols.UpArrow;
            this.graphLine2.PenWidth = 1;
            this.graphLine2.TextLegend = "Music";
            // 
            // labelHDay
            // 
            this.labelHDay.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelHDay.Location = new System.Drawing.Point(4, 4);
            this.labelHDay.Name = "labelHDay";
            this.labelHDay.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            this.labelHDay.Size = new System.Drawing.Size(56, 23);
            this.labelHDay.TabIndex = 8;
            this.labelHDay.Text = "h / day";
            this.labelHDay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableControl1
            // 
            this.tableControl1.Controls.Add(this.rowControl1);
            this.tableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableControl1.Location = new System.Drawing.Point(0, 0);
            this.tableControl1.Name = "tableControl1";
            this.tableControl1.Rows.Add(this.rowControl1);
            this.tableControl1.Size = new System.Drawing.Size(552, 368);
            this.tableControl1.TabIndex = 9;
            // 
            // rowControl1
            // 
            this.rowControl1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
            this.rowControl1.Columns.Add(this.columnControl1);
            this.rowControl1.Controls.Add(this.columnControl1);
            this.rowControl1.Location = new System.Drawing.Point(0, 0);
            this.rowControl1.Name = "rowControl1";
            this.rowControl1.Size = new System.Drawing.Size(552, 368);
            this.rowControl1.TabIndex = 0;
            // 
            // columnControl1
            // 
            this.columnControl1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
            this.columnControl1.Controls.Add(this.labelHDay);
            this.columnControl1.Controls.Add(this.graphControl);
            this.columnControl1.Location = new System.Drawing.Point(0, 0);
            this.columnControl1.Name = "columnControl1";
            this.columnControl1.Size = new System.Drawing.Size(552, 368);
            this.columnControl1.TabIndex = 0;
            // 
            // DataLoggingGraphWearTime
            // 
            this.Controls.Add(this.tableControl1);
            this.Name = "DataLoggingGraphWearTime";
            this.Size = new System.Drawing.Size(552, 368);
            this.tableControl1.ResumeLayout(false);
            this.rowControl1.ResumeLayout(false);
            this.columnControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
