/*
 * Shows the averaged volume correction history as one graph row per fitted side, stacked above a
 * shared X axis row. Initialize stores the data-logging history source and the automatic flag,
 * then InitControls adds or removes each side's row depending on whether that side has a current
 * fitting, initializes its graph and hooks its DrawAxis event. Whenever a graph raises DrawAxis,
 * the X axis line positions of the fitted sides' graphs are merged, deduplicated and sorted into
 * the shared axis labels. The right row is kept above the left one, and the top graph gets the
 * rounded upper-right corner.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Facade;
using Label = ZalleRo.AppPlatform.Gui.Label;
using Panel = ZalleRo.AppPlatform.Gui.Panel;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// This is the Averaged Volume Correction page.
    /// </summary>
    public class DataLoggingHistoryAvVolCorr : UserControl
    {
        #region === Members ===

        private System.ComponentModel.Container components;

        // The IDlHistoryNode data source pointer.
        private IDataLoggingHistoryNode _dlHistory;

        // Set if the histories are flagged as automatic.
        private bool _isAutomatic;

        // Own kind of avvolcorr graph class.
        private DataLoggingGraphAvVolCorr[] _avVolCorrGraphs;

        #endregion

        #region === Constructor & Destructor ===

        // Class constructor.
        public DataLoggingHistoryAvVolCorr()
        {
            InitializeComponent();

            // Left graph sits at index 0 and right at 1; the graph, label and row arrays are all
            // indexed with (int)side, so their orders must stay the same.
            _avVolCorrGraphs = new DataLoggingGraphAvVolCorr[] { dataLoggingGraphAvVolCorrLeft,
                                                                 dataLoggingGraphAvVolCorrRight };
        }

        #endregion

        #region === Public methods ===

        // Initialize function.
        public void Initialize( IDataLoggingHistoryNode dlHistory, bool isAutomatic )
        {
            _dlHistory = dlHistory;
            _isAutomatic = isAutomatic;

            // InitControls reads both fields just set, so they must be assigned first.
            InitControls();
        }

        #endregion

        #region === Private methods ===

        // Init the histograms.
        private void InitControls()
        {
            // Init the X axis.
            dataLoggingGraphXAxis.Initialize(_dlHistory);

            Label[] Labels = { labelLeft, labelRight };
            RowControl[] rowControls = { rowControlGraphLeft, rowControlGraphRight };

            // Enable / Disable histograms 
            foreach (Side side in Side.Sides)
            {
                // A side with a fitting gets its row back if it was removed. The insert index
                // keeps Right above Left: Left goes to index 1 when the Right row is present,
                // anything else to index 0, so Right re-added while only Left remains lands at 0,
                // above Left.
                if (FittingTools.GetCurrentFitting(side) != null)
                {
                    // Is the line visible?
                    if (!tableControlMain.Rows.Contains(rowControls[(int)side]))
                    {
                        // Show this row.
                        tableControlMain.Rows.Insert(side == Side.Left && tableControlMain.Rows.Contains(rowControlGraphRight) ? 1 : 0, rowControls[(int)side]);
                    }

                    // Init AvVolCorr and axis
                    _avVolCorrGraphs[(int)side].Initialize(_dlHistory, side, _isAutomatic);
                    // The same handler serves both graphs, so the shared axis is rebuilt from all
                    // fitted sides whenever either one asks.
                    _avVolCorrGraphs[(int)side].DrawAxis += new EventHandler(DataLoggingHistoryAvVolCorr_DrawAxis);

                    // Show the label.
                    Labels[(int)side].Text = (side == Side.Left ? GuiStrings.GetString("SideLabel.L") : GuiStrings.GetString("SideLabel.R"));
                    Labels[(int)side].ForeColor = SideColor.Get((int)side);
                }
                else
                {
                    // Is this line visible? Than hide it.
                    if (tableControlMain.Rows.Contains(rowControls[(int)side]))
                    {
                        // A side with no current fitting loses its whole row, label and graph
                        // included.
                        tableControlMain.Rows.Remove(rowControls[(int)side]);
                    }
                }
            }

            // Round edges in the upper right corner.
            _avVolCorrGraphs[(int)SideTopGraph].RoundEdges = RoundEdgeStyles.TopRight;

            // If a binaural fitting exist, remove one legend.
            if (FittingUtils.CurrentFitting.Side == Side.Both)
            {
                // In a binaural fitting both graphs are shown and only one text legend is kept, on
                // the right graph, which is the top one.
                _avVolCorrGraphs[Side.Left].RemoveTextLegend();
            }
        }

        // Sets the X axis labels.
        private void UpdateXAxisLabels()
        {
            // Use a sorted list to combine both setting of the graphs. 
            SortedList positions = new SortedList(10);

            // Use the settings of the graphs for this purpose
            foreach (Side checkSide in FittingTools.FittingSides)
            {
                // Positions from the fitted sides are combined, with the SortedList keys acting as
                // a sorted set: left {10, 50} and right {30, 50} give {10, 30, 50}.
                foreach (int checkPosition in _avVolCorrGraphs[(int)checkSide].PositionXAxisLines)
                {
                    // Adding a duplicate key to a SortedList throws, hence the check.
                    if (!positions.ContainsKey(checkPosition))
                        positions.Add(checkPosition, checkPosition);
                }
            }

            // Now, store the result.
            int[] labelPositions = new int[positions.Count];
            // Keys come out in ascending order, which becomes the label order on the axis.
            positions.Keys.CopyTo(labelPositions, 0);

            // Fill the control.
            dataLoggingGraphXAxis.LabelPositions = labelPositions;
        }

        #endregion

        #region === Private properties ===

        // Returns the Side of the top position Graph.
        private Side SideTopGraph
        {
            get
            {
                Side side = FittingUtils.CurrentFitting.Side;
                // Both maps to Right because the right row sits above the left one; a single-sided
                // fitting shows only its own row, which is then the top.
                if (side == Side.Both)
                    side = (Side)Side.Right;
                return side;
            }
        }

        #endregion

        #region === Event delegates ===

        // Called when the X axis must be redrawn.
        private void DataLoggingHistoryAvVolCorr_DrawAxis(object sender, EventArgs e)
        {
            UpdateXAxisLabels();
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                // Child components are released only when called from Dispose rather than from a
                // finalizer.
                components.Dispose();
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
            this.tableControlMain = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControlGraphRight = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl5 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.labelRight = new ZalleRo.AppPlatform.Gui.Label();
            this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.dataLoggingGraphAvVolCorrRight = new DataLoggingGraphAvVolCorr();
            this.rowControlGraphLeft = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.labelLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.columnControl6 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.dataLoggingGraphAvVolCorrLeft = new DataLoggingGraphAvVolCorr();
            this.rowControlXAxis = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl4 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.columnControl7 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.panel1 = new ZalleRo.AppPlatform.Gui.Panel();
            this.dataLoggingGraphXAxis = new DataLoggingGraphXAxis();
            this.tableControlMain.SuspendLayout();
            this.rowControlGraphRight.SuspendLayout();
            this.columnControl5.SuspendLayout();
            this.columnControl2.SuspendLayout();
            this.rowControlGraphLeft.SuspendLayout();
            this.columnControl3.SuspendLayout();
            this.columnControl6.SuspendLayout();
            this.rowControlXAxis.SuspendLayout();
            this.columnControl7.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableControlMain
            // 
            this.tableControlMain.Controls.Add(this.rowControlGraphRight);
            this.tableControlMain.Controls.Add(this.rowControlGraphLeft);
            this.tableControlMain.Controls.Add(this.rowControlXAxis);
            this.tableControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableControlMain.Location = new System.Drawing.Point(0, 0);
            this.tableControlMain.Name = "tableControlMain";
            this.tableControlMain.Rows.Add(this.rowControlGraphRight);
            this.tableControlMain.Rows.Add(this.rowControlGraphLeft);
            this.tableControlMain.Rows.Add(this.rowControlXAxis);
            this.tableControlMain.Size = new System.Drawing.Size(680, 464);
            this.tableControlMain.TabIndex = 0;
            // 
            // rowControlGraphRight
            // 
            this.rowControlGraphRight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.rowControlGraphRight.Columns.Add(this.columnControl5);
            this.rowControlGraphRight.Columns.Add(this.columnControl2);
            this.rowControlGraphRight.Controls.Add(this.columnControl5);
            this.rowControlGraphRight.Controls.Add(this.columnControl2);
            this.rowControlGraphRight.Location = new System.Drawing.Point(0, 0);
            this.rowControlGraphRight.Name = "rowControlGraphRight";
            this.rowControlGraphRight.Size = new System.Drawing.Size(680, 212);
            this.rowControlGraphRight.TabIndex = 1;
            // 
            // columnControl5
            // 
            this.columnControl5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.columnControl5.Controls.Add(this.labelRight);
            this.columnControl5.Location = new System.Drawing.Point(0, 0);
            this.columnControl5.Name = "columnControl5";
            this.columnControl5.Size = new System.Drawing.Size(20, 212);
            this.columnControl5.TabIndex = 1;
            this.columnControl5.WidthPixel = 20;
            this.columnControl5.WidthTypInt = 2;
            // 
            // labelRight
            // 
            this.labelRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.labelRight.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelRight.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Normal10pt;
            this.labelRight.ForeColor = System.Drawing.Color.Red;
            this.labelRight.Location = new System.Drawing.Point(0, 0);
            this.labelRight.Name = "labelRight";
            this.labelRight.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.TopLeft | ZalleRo.AppPlatform.Gui.RoundEdgeStyles.BottomLeft;
            this.labelRight.Size = new System.Drawing.Size(20, 30);
            this.labelRight.TabIndex = 5;
            this.labelRight.Text = "R";
            this.labelRight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // columnControl2
            // 
            this.columnControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.columnControl2.Controls.Add(this.dataLoggingGraphAvVolCorrRight);
            this.columnControl2.Location = new System.Drawing.Point(20, 0);
            this.columnControl2.Name = "columnControl2";
            this.columnControl2.Size = new System.Drawing.Size(660, 212);
            this.columnControl2.TabIndex = 0;
            // 
            // dataLoggingGraphAvVolCorrRight
            // 
            this.dataLoggingGraphAvVolCorrRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataLoggingGraphAvVolCorrRight.Location = new System.Drawing.Point(0, 0);
            this.dataLoggingGraphAvVolCorrRight.Name = "dataLoggingGraphAvVolCorrRight";
            this.dataLoggingGraphAvVolCorrRight.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            this.dataLoggingGraphAvVolCorrRight.Size = new System.Drawing.Size(660, 212);
            this.dataLoggingGraphAvVolCorrRight.TabIndex = 0;
            // 
            // rowControlGraphLeft
            // 
            this.rowControlGraphLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.rowControlGraphLeft.Columns.Add(this.columnControl3);
            this.rowControlGraphLeft.Columns.Add(this.columnControl6);
            this.rowControlGraphLeft.Controls.Add(this.columnControl3);
            this.rowControlGraphLeft.Controls.Add(this.columnControl6);
            this.rowControlGraphLeft.Location = new System.Drawing.Point(0, 212);
            this.rowControlGraphLeft.Name = "rowControlGraphLeft";
            this.rowControlGraphLeft.Size = new System.Drawing.Size(680, 212);
            this.rowControlGraphLeft.TabIndex = 2;
            // 
            // columnControl3
            // 
            this.columnControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.columnControl3.Controls.Add(this.labelLeft);
            this.columnControl3.Location = new System.Drawing.Point(0, 0);
            this.columnControl3.Name = "columnControl3";
            this.columnControl3.Size = new System.Drawing.Size(20, 212);
            this.columnControl3.TabIndex = 0;
            this.columnControl3.WidthPixel = 20;
            this.columnControl3.WidthTypInt = 2;
            // 
            // labelLeft
            // 
            this.labelLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.labelLeft.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelLeft.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Normal10pt;
            this.labelLeft.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelLeft.ForeColor = System.Drawing.Color.Blue;
            this.labelLeft.Location = new System.Drawing.Point(0, 0);
            this.labelLeft.Name = "labelLeft";
            this.labelLeft.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.TopLeft | ZalleRo.AppPlatform.Gui.RoundEdgeStyles.BottomLeft;
            this.labelLeft.Size = new System.Drawing.Size(20, 30);
            this.labelLeft.TabIndex = 5;
            this.labelLeft.Text = "L";
            this.labelLeft.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // columnControl6
            // 
            this.columnControl6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.columnControl6.Controls.Add(this.dataLoggingGraphAvVolCorrLeft);
            this.columnControl6.Location = new System.Drawing.Point(20, 0);
            this.columnControl6.Name = "columnControl6";
            this.columnControl6.Size = new System.Drawing.Size(660, 212);
            this.columnControl6.TabIndex = 1;
            // 
            // dataLoggingGraphAvVolCorrLeft
            // 
            this.dataLoggingGraphAvVolCorrLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataLoggingGraphAvVolCorrLeft.Location = new System.Drawing.Point(0, 0);
            this.dataLoggingGraphAvVolCorrLeft.Name = "dataLoggingGraphAvVolCorrLeft";
            this.dataLoggingGraphAvVolCorrLeft.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            this.dataLoggingGraphAvVolCorrLeft.Size = new System.Drawing.Size(660, 212);
            this.dataLoggingGraphAvVolCorrLeft.TabIndex = 0;
            // 
            // rowControlXAxis
            // 
            this.rowControlXAxis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.rowControlXAxis.Columns.Add(this.columnControl4);
            this.rowControlXAxis.Columns.Add(this.columnControl7);
            this.rowControlXAxis.Controls.Add(this.columnControl4);
            this.rowControlXAxis.Controls.Add(this.columnControl7);
            this.rowControlXAxis.HeightPixel = 40;
            this.rowControlXAxis.HeightTypeInt = 2;
            this.rowControlXAxis.Location = new System.Drawing.Point(0, 424);
            this.rowControlXAxis.Name = "rowControlXAxis";
            this.rowControlXAxis.Size = new System.Drawing.Size(680, 40);
            this.rowControlXAxis.TabIndex = 3;
            // 
            // columnControl4
            // 
            this.columnControl4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.columnControl4.Location = new System.Drawing.Point(0, 0);
            this.columnControl4.Name = "columnControl4";
            this.columnControl4.Size = new System.Drawing.Size(20, 40);
            this.columnControl4.TabIndex = 0;
            this.columnControl4.WidthPixel = 20;
            this.columnControl4.WidthTypInt = 2;
            // 
            // columnControl7
            // 
            this.columnControl7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.columnControl7.Controls.Add(this.panel1);
            this.columnControl7.Location = new System.Drawing.Point(20, 0);
            this.columnControl7.Name = "columnControl7";
            this.columnControl7.Size = new System.Drawing.Size(660, 40);
            this.columnControl7.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.dataLoggingGraphXAxis);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.Bottom | ZalleRo.AppPlatform.Gui.RoundEdgeStyles.BottomLeft;
            this.panel1.Size = new System.Drawing.Size(660, 40);
            this.panel1.TabIndex = 1;
            // 
            // dataLoggingGraphXAxis
            // 
            this.dataLoggingGraphXAxis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.dataLoggingGraphXAxis.LabelPositions = null;
            this.dataLoggingGraphXAxis.Location = new System.Drawing.Point(0, 0);
            this.dataLoggingGraphXAxis.Name = "dataLoggingGraphXAxis";
            this.dataLoggingGraphXAxis.Size = new System.Drawing.Size(660, 34);
            this.dataLoggingGraphXAxis.TabIndex = 0;
            // 
            // DataLoggingHistoryAvVolCorr
            // 
            this.Controls.Add(this.tableControlMain);
            this.Name = "DataLoggingHistoryAvVolCorr";
            this.Size = new System.Drawing.Size(680, 464);
            this.tableControlMain.ResumeLayout(false);
            this.rowControlGraphRight.ResumeLayout(false);
            this.columnControl5.ResumeLayout(false);
            this.columnControl2.ResumeLayout(false);
            this.rowControlGraphLeft.ResumeLayout(false);
            this.columnControl3.ResumeLayout(false);
            this.columnControl6.ResumeLayout(false);
            this.rowControlXAxis.ResumeLayout(false);
            this.columnControl7.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Designer-created controls; tableControlMain starts with rows Right, Left and X axis in
        /// that order, which InitControls then trims to the fitted sides.
        /// </summary>
        private TableControl tableControlMain;
        private ColumnControl columnControl2;
        private ColumnControl columnControl3;
        private ColumnControl columnControl4;
        private RowControl rowControlXAxis;
        private RowControl rowControlGraphRight;
        private RowControl rowControlGraphLeft;
        private DataLoggingGraphAvVolCorr dataLoggingGraphAvVolCorrRight;
        private DataLoggingGraphAvVolCorr dataLoggingGraphAvVolCorrLeft;
        private ColumnControl columnControl5;
        private ColumnControl columnControl6;
        private ColumnControl columnControl7;
        private DataLoggingGraphXAxis dataLoggingGraphXAxis;
        private Panel panel1;
        private Label labelRight;
        private Label labelLeft;
    }
}
