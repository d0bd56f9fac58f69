/*
 * Shows and edits one acoustic transfer measurement per ear on two graphs, left and right, and
 * writes edited curves back to the current patient's acoustical coupling. Each graph has two
 * lines: an estimate at index 0, which cannot be selected, and the editable measurement at index
 * 1. Edits only set a per-side dirty flag keyed by the transfer type. RetrieveMeasurement later
 * commits the flagged curves and clears their flags, and InitMeasurement reloads both graphs from
 * the patient. Derived forms must override the measurement-condition hooks, because the base
 * versions throw.
 */
#region Using Directives
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;

using GuiConfig = ZalleRo.FittingApp.Fentanix.GuiConfig;
using IpfgFittingLogging = ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using Command = ZalleRo.AppFramework.GUIResource.Command;

using ICurrentPatient = ZalleRo.AppPlatform.Facade.ICurrentPatient;
using Label = System.Windows.Forms.Label;

#endregion


namespace ZalleRo.FittingApp.Fentanix {
  ///<summary>
  /// Base class for all acoustic transfer graphics
  ///</summary>
  public class FormAcousticTransfer : FormBase {

    private DiagnosticsControl transferControlRight;
    private DiagnosticsControl transferControlLeft;
    private TableControl tableControl1;
    private RowControl rowControl1;
    private RowControl rowControl2;
    private RowControl rowControl3;
    private ColumnControl columnControl1;
    private ColumnControl columnControl2;
    private ColumnControl columnControl3;
    private Label label1;
    private Label label2;
    protected ColumnControl columnControl4;
    private Label label5;

		private System.ComponentModel.IContainer components;

    /// <summary>
    /// Indexed by (int)side: InitGraphs stores the left graph at 0 and the right graph at 1.
    /// </summary>
    private DiagnosticsControl[] _transferControl;
    private AcousticTransferFunctionType _transferType;

    /// <summary>
    /// Kept in fields so that ListenToGraphEvents removes the same delegate instances it added.
    /// </summary>
    private GraphControl.DataPointChangedHandler _graphChangedEventHandler;
    private EventHandler _graphCopyEventHandler;

    /// <summary>
    /// One dirty set per side, keyed by transfer type. A key is present while that side's
    /// measurement line has edits not yet written back. InitGraphData replaces each set with an
    /// empty one.
    /// </summary>
    private Hashtable[] _graphChanged;

    /// <summary>
    /// Couplings fetched from the current patient by InitMeasurement, one per side, indexed like
    /// _transferControl.
    /// </summary>
    protected AcousticalCoupling[] _acousticalCoupling;


    public FormAcousticTransfer()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      // Must run after InitializeComponent, because it reads the two graph controls created there.
      InitGraphs();

      _graphChangedEventHandler = new GraphControl.DataPointChangedHandler(Graph_DataPointChanged);
      _graphCopyEventHandler = new EventHandler(Graph_CopySelectedGrapLine);
    }




    #region Windows Form Designer generated code
    private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormAcousticTransfer));
			this.transferControlRight = new DiagnosticsControl();
			this.transferControlLeft = new DiagnosticsControl();
			this.tableControl1 = new TableControl();
			this.rowControl1 = new RowControl();
			this.rowControl2 = new RowControl();
			this.columnControl1 = new ColumnControl();
			this.columnControl2 = new ColumnControl();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.columnControl3 = new ColumnControl();
			this.rowControl3 = new RowControl();
			this.columnControl4 = new ColumnControl();
			this.label5 = new System.Windows.Forms.Label();
			this.tableControl1.SuspendLayout();
			this.rowControl2.SuspendLayout();
			this.columnControl1.SuspendLayout();
			this.columnControl2.SuspendLayout();
			this.columnControl3.SuspendLayout();
			this.rowControl3.SuspendLayout();
			this.SuspendLayout();
			// 
			// transferControlRight
			// 
			this.transferControlRight.AccessibleDescription = resources.GetString("transferControlRight.AccessibleDescription");
			this.transferControlRight.AccessibleName = resources.GetString("transferControlRight.AccessibleName");
			this.transferControlRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("transferControlRight.Anchor")));
			this.transferControlRight.AutoScroll = ((bool)(resources.GetObject("transferControlRight.AutoScroll")));
			this.transferControlRight.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("transferControlRight.AutoScrollMargin")));
			this.transferControlRight.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("transferControlRight.AutoScrollMinSize")));
			this.transferControlRight.BackColor = System.Drawing.Color.White;
			this.transferControlRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("transferControlRight.BackgroundImage")));
			this.transferControlRight.BorderTop = 30;
			this.transferControlRight.ColorAxis = System.Drawing.Color.Transparent;
			this.transferControlRight.ColorBorder = System.Drawing.Color.DarkGray;
			this.transferControlRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("transferControlRight.Dock")));
			this.transferControlRight.EarSideInt = 1;
			this.transferControlRight.Enabled = ((bool)(resources.GetObject("transferControlRight.Enabled")));
			this.transferControlRight.Font = ((System.Drawing.Font)(resources.GetObject("transferControlRight.Font")));
			this.transferControlRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("transferControlRight.ImeMode")));
			this.transferControlRight.KeepAspectRatio = false;
			this.transferControlRight.LegendAnchor = ZalleRo.AppPlatform.Gui.GraphControl.LegendAnchors.TopLeft;
			this.transferControlRight.LegendSelectEnabled = true;
			this.transferControlRight.Location = ((System.Drawing.Point)(resources.GetObject("transferControlRight.Location")));
			this.transferControlRight.MouseSelectControlKey = System.Windows.Forms.Keys.None;
			this.transferControlRight.Name = "transferControlRight";
			this.transferControlRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("transferControlRight.RightToLeft")));
			this.transferControlRight.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.Bottom;
			this.transferControlRight.SelectedGraphLine = null;
			this.transferControlRight.Size = ((System.Drawing.Size)(resources.GetObject("transferControlRight.Size")));
			this.transferControlRight.TabIndex = ((int)(resources.GetObject("transferControlRight.TabIndex")));
			this.transferControlRight.TextCaption = resources.GetString("transferControlRight.TextCaption");
			this.transferControlRight.ToolTipFormat = resources.GetString("transferControlRight.ToolTipFormat");
			this.transferControlRight.Visible = ((bool)(resources.GetObject("transferControlRight.Visible")));
			this.transferControlRight.XAxis = new ZalleRo.AppPlatform.Gui.Axis(this.transferControlRight, 100,
																																						 10000, false, 10, 1,
																																						 10, 10,
                                         "125, 250, 500, 1000, 2000, 4000, 8000",
                                         "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000",
                                         "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000");
			this.transferControlRight.YAxis = new ZalleRo.AppPlatform.Gui.Axis(this.transferControlRight, -65,
																																						 65, false, 10, 1,
																																						 20, 0, "", "",
																																						 "");
			// 
			// transferControlLeft
			// 
			this.transferControlLeft.AccessibleDescription = resources.GetString("transferControlLeft.AccessibleDescription");
			this.transferControlLeft.AccessibleName = resources.GetString("transferControlLeft.AccessibleName");
			this.transferControlLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("transferControlLeft.Anchor")));
			this.transferControlLeft.AutoScroll = ((bool)(resources.GetObject("transferControlLeft.AutoScroll")));
			this.transferControlLeft.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("transferControlLeft.AutoScrollMargin")));
			this.transferControlLeft.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("transferControlLeft.AutoScrollMinSize")));
			this.transferControlLeft.BackColor = System.Drawing.Color.White;
			this.transferControlLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("transferControlLeft.BackgroundImage")));
			this.transferControlLeft.BorderTop = 30;
			this.transferControlLeft.ColorAxis = System.Drawing.Color.Transparent;
			this.transferControlLeft.ColorBorder = System.Drawing.Color.DarkGray;
			this.transferControlLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("transferControlLeft.Dock")));
			this.transferControlLeft.EarSideInt = 0;
			this.transferControlLeft.Enabled = ((bool)(resources.GetObject("transferControlLeft.Enabled")));
			this.transferControlLeft.Font = ((System.Drawing.Font)(resources.GetObject("transferControlLeft.Font")));
			this.transferControlLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("transferControlLeft.ImeMode")));
			this.transferControlLeft.KeepAspectRatio = false;
			this.transferControlLeft.LegendAnchor = ZalleRo.AppPlatform.Gui.GraphControl.LegendAnchors.TopLeft;
			this.transferControlLeft.LegendSelectEnabled = true;
			this.transferControlLeft.Location = ((System.Drawing.Point)(resources.GetObject("transferControlLeft.Location")));
			this.transferControlLeft.MouseSelectControlKey = System.Windows.Forms.Keys.None;
			this.transferControlLeft.Name = "transferControlLeft";
			this.transferControlLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("transferControlLeft.RightToLeft")));
			this.transferControlLeft.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.Top;
			this.transferControlLeft.SelectedGraphLine = null;
			this.transferControlLeft.Size = ((System.Drawing.Size)(resources.GetObject("transferControlLeft.Size")));
			this.transferControlLeft.TabIndex = ((int)(resources.GetObject("transferControlLeft.TabIndex")));
			this.transferControlLeft.TextCaption = resources.GetString("transferControlLeft.TextCaption");
			this.transferControlLeft.ToolTipFormat = resources.GetString("transferControlLeft.ToolTipFormat");
			this.transferControlLeft.Visible = ((bool)(resources.GetObject("transferControlLeft.Visible")));
			this.transferControlLeft.XAxis = new ZalleRo.AppPlatform.Gui.Axis(this.transferControlLeft, 100,
																																					10000, false, 10, 1,
																																					10, 10,
                                       "125, 250, 500, 1000, 2000, 4000, 8000",
                                       "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000",
                                       "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000");
			this.transferControlLeft.YAxis = new ZalleRo.AppPlatform.Gui.Axis(this.transferControlLeft, -65,
																																					65, false, 10, 1,
																																					20, 0, "", "",
																																					"");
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
			this.tableControl1.Rows.Add(rowControl1);
			this.tableControl1.Rows.Add(rowControl2);
			this.tableControl1.Rows.Add(rowControl3);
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
			this.rowControl1.HeightPercent = 5;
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
			this.rowControl2.Columns.Add(this.columnControl2);
			this.rowControl2.Columns.Add(this.columnControl3);
			this.rowControl2.Controls.Add(this.columnControl1);
			this.rowControl2.Controls.Add(this.columnControl2);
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
			this.columnControl1.Controls.Add(this.transferControlRight);
			this.columnControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControl1.Dock")));
			this.columnControl1.DockPadding.All = 8;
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
			// columnControl2
			// 
			this.columnControl2.AccessibleDescription = resources.GetString("columnControl2.AccessibleDescription");
			this.columnControl2.AccessibleName = resources.GetString("columnControl2.AccessibleName");
			this.columnControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("columnControl2.Anchor")));
			this.columnControl2.AutoScroll = ((bool)(resources.GetObject("columnControl2.AutoScroll")));
			this.columnControl2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("columnControl2.AutoScrollMargin")));
			this.columnControl2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("columnControl2.AutoScrollMinSize")));
			this.columnControl2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnControl2.BackgroundImage")));
			this.columnControl2.Controls.Add(this.label2);
			this.columnControl2.Controls.Add(this.label1);
			this.columnControl2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControl2.Dock")));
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
			this.columnControl2.WidthPixel = 60;
			this.columnControl2.WidthTypInt = 2;
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.ForeColor = System.Drawing.Color.Blue;
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.ForeColor = System.Drawing.Color.Red;
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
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
			this.columnControl3.Controls.Add(this.transferControlLeft);
			this.columnControl3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControl3.Dock")));
			this.columnControl3.DockPadding.All = 8;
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
			this.rowControl3.Controls.Add(this.columnControl4);
			this.rowControl3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rowControl3.Dock")));
			this.rowControl3.Enabled = ((bool)(resources.GetObject("rowControl3.Enabled")));
			this.rowControl3.Font = ((System.Drawing.Font)(resources.GetObject("rowControl3.Font")));
			this.rowControl3.HeightPercent = 30;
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
			this.columnControl4.WidthPercent = 0;
			this.columnControl4.WidthPixel = 0;
			this.columnControl4.WidthTypInt = 0;
			// 
			// label5
			// 
			this.label5.AccessibleDescription = resources.GetString("label5.AccessibleDescription");
			this.label5.AccessibleName = resources.GetString("label5.AccessibleName");
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label5.Anchor")));
			this.label5.AutoSize = ((bool)(resources.GetObject("label5.AutoSize")));
			this.label5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label5.Dock")));
			this.label5.Enabled = ((bool)(resources.GetObject("label5.Enabled")));
			this.label5.Font = ((System.Drawing.Font)(resources.GetObject("label5.Font")));
			this.label5.Image = ((System.Drawing.Image)(resources.GetObject("label5.Image")));
			this.label5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.ImageAlign")));
			this.label5.ImageIndex = ((int)(resources.GetObject("label5.ImageIndex")));
			this.label5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label5.ImeMode")));
			this.label5.Location = ((System.Drawing.Point)(resources.GetObject("label5.Location")));
			this.label5.Name = "label5";
			this.label5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label5.RightToLeft")));
			this.label5.Size = ((System.Drawing.Size)(resources.GetObject("label5.Size")));
			this.label5.TabIndex = ((int)(resources.GetObject("label5.TabIndex")));
			this.label5.Text = resources.GetString("label5.Text");
			this.label5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.TextAlign")));
			this.label5.Visible = ((bool)(resources.GetObject("label5.Visible")));
			// 
			// FormAcousticTransfer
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
			this.Name = "FormAcousticTransfer";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Resize += new System.EventHandler(this.FormAcousticTransfer_Resize);
			this.tableControl1.ResumeLayout(false);
			this.rowControl2.ResumeLayout(false);
			this.columnControl1.ResumeLayout(false);
			this.columnControl2.ResumeLayout(false);
			this.columnControl3.ResumeLayout(false);
			this.rowControl3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
    #endregion




    ///<summary>
    /// AcousticTransfer type
    ///</summary>
    protected AcousticTransferFunctionType TransferType {
      get { return _transferType; }
      // Only stores the new type; it does not reload the graphs, so callers must run
      // InitMeasurement for the change to show.
      set {
        if (_transferType != value) {
          _transferType = value;
        }
      }
    }



    #region MeasurementHandling


    /// <summary>
    /// Marks the given side, or both sides, as changed. It then commits the edits and reloads, so
    /// the display reflects the recalculated patient data.
    /// </summary>
    protected void IntermediateUpdate(Side side) {
      if (side == Side.Both) {
        _graphChanged[0][_transferType] = true;
        _graphChanged[1][_transferType] = true;
      }
      else {
        _graphChanged[(int)side][_transferType] = true;
      }
      // Retrieve must come first, because InitMeasurement rebuilds the dirty sets and graph data,
      // which would drop the pending edits.
      RetrieveMeasurement();
      InitMeasurement();
    }


    protected virtual void InitControls() {
      InitMeasurementConditions();
      UpdateMeasurementConditionsDisplay();
    }

    protected virtual void InitMeasurementConditions() {
      // Base hooks throw, so overrides must not call base.
      throw new ChinookBaseException("overridden method of derived class must be called");
    }

    protected virtual void UpdateMeasurementConditionsDisplay() {
      throw new ChinookBaseException("overridden method of derived class must be called");
    }


    /// <summary>
    /// After an edit the displayed conditions are refreshed. If neither ear has any measured point,
    /// the edited side's conditions go back to their defaults.
    /// </summary>
    protected virtual void DataPointChanged(int side, int index) {
      UpdateMeasurementConditionsDisplay();
			if(OnlyEstimatedValuesAvailable()) {
				SetMeasurementConditionsToDefault(side);
			}
    }


		/// <summary>
		/// Returns false as soon as any side's measurement line (index 1) holds a point. Only
		/// estimate lines count as data otherwise.
		/// </summary>
		protected virtual bool OnlyEstimatedValuesAvailable() {
			foreach(ESide eSide in Side.Sides) {
				Side side = (Side) eSide;
				if(_transferControl[(int) side].GraphLines[1].DataPoints.Count > 0) {
					return false;
				}
			}
			return true;
		}

    protected virtual void SetMeasurementConditionsToDefault(int side) {
      throw new ChinookBaseException("overridden method of derived class must be called");
    }



    /// <summary>
    /// Loads data before subscribing, so filling the graphs does not raise the change handlers.
    /// </summary>
    protected override void OnOpening(EventArgs e) {
      base.OnOpening(e);
      InitMeasurement();
      ListenToGraphEvents(true);
			CommonData.AcousticParamsChanged += new SideEventHandler(CommonData_AcousticParamsChanged);
    }


    protected override void OnReloading(EventArgs e) {
      base.OnReloading(e);
      InitMeasurement();
      ListenToGraphEvents(true);
			CommonData.AcousticParamsChanged += new SideEventHandler(CommonData_AcousticParamsChanged);
    }


    /// <summary>
    /// Commits and asks for recalculation only when a command can be logged; otherwise e is left as
    /// the base set it.
    /// </summary>
    protected override void OnUpdatingData(UpdateEventArgs e) {
      base.OnUpdatingData(e);
      if (CommonData.CanLogCommand) {
        RetrieveMeasurement();
        e.Recalculated = FittingTools.QueryRecalculate();
      }
    }


    protected override void OnClosing(CancelEventArgs e) {
      base.OnClosing(e);
      // Removing a new delegate instance works because delegates compare equal by target and
      // method.
      CommonData.AcousticParamsChanged -= new SideEventHandler(CommonData_AcousticParamsChanged);
      ListenToGraphEvents(false);
    }


		protected override void Dispose(bool disposing) {
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}




    private void InitGraphs() {
      // The array order fixes the index for each side: 0 is left, 1 is right, matching the
      // EarSideInt values set in InitializeComponent.
      _transferControl = new DiagnosticsControl[] {transferControlLeft, transferControlRight};

      foreach (ESide eSide in Side.Sides) {
        Side side = (Side)eSide;
        DiagnosticsControl transferControl = _transferControl[(int)side];

        // defaults: log-scale of Insertion gain in critical frequency region
        transferControl.XAxis.LogGrid = SpecificFrequencies.Values(SpecificFrequencies.Name.SpecificFrequenciesAII);
        
        // Estimate line: gray and not selectable, so edits and copies act on the measurement line
        // added next.
        GraphLine gline = new GraphLine();
        gline.DrawMode = GraphLine.DrawModeType.HorizontalAt0;
        gline.ColorPen = System.Drawing.Color.LightGray;
        gline.IsSelectable = false;
        transferControl.GraphLines.Add(gline);
        
        gline = new GraphLine();
        gline.DrawMode = GraphLine.DrawModeType.HorizontalAt0;
        gline.ColorPen = SideColor.Get((int)side);
        transferControl.GraphLines.Add(gline);
      }
    }


    /// <summary>
    /// Rebuilds both per-side arrays from the patient. A side with no stored measurement of the
    /// current type gets a new one from GetNewMeasurement, marked Derived. InitControls runs after
    /// both sides are loaded.
    /// </summary>
    void InitMeasurement() {
      _acousticalCoupling = new AcousticalCoupling[2];
      _graphChanged = new Hashtable[2];

      foreach (ESide eSide in Side.Sides) {
        Side side = (Side)eSide;
        AcousticalCoupling acousticalCoupling = FittingUtils.CurrentPatient.GetAcousticalCoupling(side);
        Measurement meas = acousticalCoupling.AcousticTransfer[_transferType];
        
        if (meas == null) {
          meas = GetNewMeasurement(acousticalCoupling.Parameters.Style);
          meas.Source = DataSource.Derived;
        }

        _acousticalCoupling[(int)side] = acousticalCoupling;
        acousticalCoupling.AcousticTransfer[_transferType] = meas;          // neccessary for the derived classes which have anticipated false type in GetNewMeasurement
        InitGraphData(side, meas);
      }

      InitControls();
    }


    /// <summary>
    /// Override to supply a measurement suited to the coupling style; the base ignores style.
    /// </summary>
    protected virtual Measurement GetNewMeasurement(ZalleRo.AppFramework.BusinessTypes.Style style) {
      return new Measurement();
    }


    /// <summary>
    /// Fills the estimate line from the patient's completed transfer function and the measurement
    /// line from meas. It selects the measurement line and starts an empty dirty set for this side.
    /// </summary>
    private void InitGraphData(Side side, Measurement meas) {
      ICurrentPatient currentPatient = FittingUtils.CurrentPatient;
      DiagnosticsControl transferControl = _transferControl[(int)side];
      string typeStr = GuiStrings.GetString("AcousticTransfer." + _transferType.ToString().ToUpper(System.Globalization.CultureInfo.InvariantCulture));

      Measurement estimation = currentPatient.GetCompletedAcousticTransferFunction(null, _transferType, side);
      InitGraphLine(transferControl.GraphLines[0], estimation,
        GuiStrings.GetString("AcousticTransfer.Estimated") + " " + typeStr);

      InitGraphLine(transferControl.GraphLines[1], meas, typeStr);
      transferControl.SelectedGraphLine = transferControl.GraphLines[1];

      _graphChanged[(int)side] = new Hashtable();
    }


    /// <summary>
    /// Fits the points to the fixed frequency grid. With more points than grid frequencies they are
    /// resampled onto the grid; otherwise each key is snapped to a grid frequency and the point
    /// count is kept.
    /// </summary>
    static private void InitGraphLine(GraphLine gline, Measurement meas, string textLegend) {
      SpecificFrequencies.Name controlFreqs = SpecificFrequencies.Name.SpecificFrequenciesAII;
      
      TwoAssociationArray values = new TwoAssociationArray(meas.Points);
      if (values.Count > SpecificFrequencies.Count(controlFreqs)) {
        values.MapToNewGrid(SpecificFrequencies.Values(controlFreqs));
      }
      else {
        SpecificFrequencies.SnapToGrid(values.Key, controlFreqs);
      }

      gline.DataPoints.Clear();
      gline.DataPoints.AddRange(values.Key, values.Value);

      gline.TextLegend = textLegend;
    }





    /// <summary>
    /// Commits only the sides flagged for the current type. The measurement line's X/Y values
    /// replace the stored points, the patient's coupling gets the same measurement, and the
    /// coupling is updated inside a command scope. The flag is then cleared, so a second call does
    /// nothing until the next edit.
    /// </summary>
    void RetrieveMeasurement() {
      foreach (ESide eSide in Side.Sides) {
        Side side = (Side)eSide;
        if (_graphChanged[(int)side].Contains(_transferType)) {
          GraphLine gline = _transferControl[(int)side].GraphLines[1];
          
          _acousticalCoupling[(int)side].AcousticTransfer[_transferType].Points = new TwoAssociationArray(gline.DataPoints.XValues, gline.DataPoints.YValues);
          FittingUtils.CurrentPatient.GetAcousticalCoupling(side).AcousticTransfer[_transferType] = _acousticalCoupling[(int)side].AcousticTransfer[_transferType];

          using (CommonData.FacadeRoot.Command((Command)CommandKey.AcousticCodeSetup, side, false)) {
            FittingUtils.CurrentPatient.UpdateAcousticalCoupling(side);
          }

          _graphChanged[(int)side].Remove(_transferType);
        }
      }
    }




    private void ListenToGraphEvents(bool enable) {
      foreach (ESide eSide in Side.Sides) {
        Side side = (Side)eSide;
        DiagnosticsControl transferControl = _transferControl[(int)side];
        
        if (enable) {
          transferControl.DataPointChanged += _graphChangedEventHandler;
          transferControl.CopySelectedGrapLine += _graphCopyEventHandler;
        }
        else {
          transferControl.DataPointChanged -= _graphChangedEventHandler;
          transferControl.CopySelectedGrapLine -= _graphCopyEventHandler;
        }
      }
    }

    #endregion



    #region Events

    /// <summary>
    /// Currently does nothing.
    /// </summary>
    private void FormAcousticTransfer_Resize(object sender, EventArgs e) {
    }




    /// <summary>
    /// The sender's EarSide picks the dirty set and the side passed to DataPointChanged.
    /// </summary>
    private void Graph_DataPointChanged(object sender, GraphControl.DataPointChangedEventArgs e) {
      DiagnosticsControl transferControl = sender as DiagnosticsControl;
      
      _graphChanged[(int)transferControl.EarSide][_transferType] = true;
      DataPointChanged((int)transferControl.EarSide, e.DataPointIndex);

      // Logging failures are swallowed so they cannot interrupt an edit.
      try {
        if (GuiConfig.LogAllFittingActions) {
          IpfgFittingLogging.FALogHelper.TraceCommand((CommandKey)IpfgFittingLogging.TraceAction.GraphChanged, this, new IpfgFittingLogging.TraceParam("DatapointChanged", transferControl.EarSide.ToString()));
        }
      }
      catch {}
    }




    /// <summary>
    /// Copies the source graph's selected line into the other graph's measurement line. Nothing is
    /// copied when no line is selected.
    /// </summary>
    private void Graph_CopySelectedGrapLine(object sender, EventArgs e) {
      DiagnosticsControl from = sender as DiagnosticsControl;
      DiagnosticsControl to = (from == transferControlLeft ? transferControlRight : transferControlLeft);
      
      if (from.SelectedGraphLine != null) {
        to.SetDataPoints(to.GraphLines[1], from.SelectedGraphLine.DataPoints);

        try {
          if (GuiConfig.LogAllFittingActions) {
            IpfgFittingLogging.FALogHelper.TraceCommand((CommandKey)IpfgFittingLogging.TraceAction.GraphChanged, this, new IpfgFittingLogging.TraceParam("CopyGraphFrom", from.EarSide.ToString()), new IpfgFittingLogging.TraceParam("CopyGraphTo", to.EarSide.ToString()));
          }
        }
        catch {}
      }
    }




    /// <summary>
    /// Commits pending edits before reloading, as in IntermediateUpdate, so parameter changes do
    /// not discard user changes.
    /// </summary>
    private void CommonData_AcousticParamsChanged(object sender, SideEventArgs e) {
			RetrieveMeasurement();
			InitMeasurement();
		}
		#endregion
	}
}
