/*
 * A user control that lays out a left and a right curve display with a toolbar column between
 * them, and connects both displays to the CurveDisplayController singleton. The constructor puts
 * the two displays in an array indexed by the int value of Side, and every method uses it to loop
 * over both ears. Register copies the controller's current output, frequency and display type into
 * each display, then registers it; Unregister removes both again. ShowGraphs chooses which sides
 * draw graphs and then resets the copy buttons. A graph-button click on either display is raised
 * as CopySide for that side.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.Utils;
using ZalleRo.FittingApp;
using ZalleRo.FittingApp.Fentanix;
using Label = System.Windows.Forms.Label;

namespace ZalleRo.FittingApp.Fentanix
{
	public class BinauralCurveDisplay : UserControl
	{
		private TableControl tableControl1;
		private RowControl rowControl1;
		private ColumnControl columnControl1;
		private ColumnControl columnControl2;
		private ColumnControl columnControl3;
		private CurveDisplayControl curveDisplayRight;
		private CurveDisplayControl curveDisplayLeft;
		private CurveDisplayToolBar curveDisplayToolBar;
		private Label label1;
		private Label label2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Left at index 0 and right at index 1, because every loop indexes with (int)side; this
		/// order must match the Side values.
		/// </summary>
		private CurveDisplayControl[] _curveDisplay;

		public BinauralCurveDisplay()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// necessary for transparent BackColor (Designer changes back to DisplayControl)
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			// just easier to access elements of left/right curves
			_curveDisplay = new CurveDisplayControl[]
				{curveDisplayLeft, curveDisplayRight};

			foreach(Side side in Side.Sides)
			{
				// Only hides the delete button when the display actually has one.
				if (_curveDisplay[(int)side].GraphButtonDelete!=null)
				{
					_curveDisplay[(int)side].GraphButtonDelete.Visible = false;
				}
			}
		}

		public CurveDisplayControl[] Register()
		{
			return Register(CurveDisplayController.Instance.SelectedDisplayType);
		}

		public CurveDisplayControl[] RegisterFeedback()
		{
			return Register(DisplayType.Feedback);
		}

		/// <summary>
		/// The controller's selections are read once per call, and the same array is returned so
		/// callers can reach both registered displays.
		/// </summary>
		public CurveDisplayControl[] Register(DisplayType displayType)
		{
			CurveDisplayController cdc = CurveDisplayController.Instance;

			foreach(Side side in Side.Sides)
			{
				CurveDisplayControl cd = _curveDisplay[(int)side];

				cd.OutputSignalReference = cdc.SelectedOutput;
				cd.IOFrequency = cdc.SelectedFrequency;
				cd.DisplayType = displayType;
				// Both ears share the single toolbar in the middle column.
				cd.ToolBar = curveDisplayToolBar;
				cdc.RegisterCurveDisplay(cd);
			}
			return _curveDisplay;
		}

		/// <summary>
		/// Counterpart of Register; it unregisters both displays from the controller.
		/// </summary>
		public void Unregister()
		{
			CurveDisplayController cdc = CurveDisplayController.Instance;

			foreach(CurveDisplayControl cd in CurveDisplay)
			{
				cdc.UnregisterCurveDisplay(cd);
			}
		}

		public void ShowGraphs(SideCollection coll)
		{
			ShowGraphs(coll, true);
		}

		public void ShowGraphs(SideCollection coll, bool bShow)
		{
			foreach(Side side in Side.Sides)
			{
				// A side draws only when bShow is set and the collection holds it. For example,
				// bShow true with only Left gives left true and right false.
				_curveDisplay[(int)side].ShowGraphs = bShow && coll.Contains(side);
			}
			InitCopyButtons(coll.ToSide());
		}

		public CurveDisplayControl[] CurveDisplay
		{
			get{ return _curveDisplay;}
		}

		public CurveDisplayToolBar CurveDisplayToolBar
		{
			get{ return curveDisplayToolBar;}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Copy buttons show only when both sides are shown in a development build. In that case
		/// the border is 30, the displays are editable and their buttons are visible. Otherwise the
		/// border is 10, the displays are read-only and the buttons are hidden.
		/// </summary>
		private void InitCopyButtons(Side side)
		{
			bool bDev = side == Side.Both && 
				ChinookConfig.IsDevelopmentVersion();
			foreach(Side i in Side.Sides)
			{
				_curveDisplay[(int)i].BorderTop = 
					bDev? 30 : 10;
				_curveDisplay[(int)i].ReadOnly = !bDev;
				_curveDisplay[(int)i].ButtonsVisible = bDev;
			}
		}

		/// <summary>
		/// Backing delegate for CopySide, changed under the lock in the accessors.
		/// </summary>
		private SideEventHandler cp;

		public event SideEventHandler CopySide
		{
			add			// Register for events
			{
				lock(this)		// synchronize threads
				{
					cp += value;
				}
			}
			remove		// Unregister for events
			{
				lock(this)		// synchronize threads
				{
					cp -= value;
				}
			}
		}

		// Event sender
		private void OnCopySide(SideEventArgs e)
		{
			if (cp != null) 
			{
				cp(this, e);
			}
		}

		/// <summary>
		/// The event carries the side whose graph button was clicked, so the handler can tell which
		/// ear to copy from.
		/// </summary>
		private void curveDisplayLeft_GraphButtonClicked(object sender, GraphControl.GraphButtonClickedEventArgs e)
		{
			OnCopySide(new SideEventArgs(Side.Left));
		}

		private void curveDisplayRight_GraphButtonClicked(object sender, GraphControl.GraphButtonClickedEventArgs e)
		{
			OnCopySide(new SideEventArgs(Side.Right));
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BinauralCurveDisplay));
			this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
			this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.curveDisplayRight = new ZalleRo.AppPlatform.Gui.CurveDisplayControl();
			this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.curveDisplayToolBar = new ZalleRo.FittingApp.Fentanix.CurveDisplayToolBar();
			this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.curveDisplayLeft = new ZalleRo.AppPlatform.Gui.CurveDisplayControl();
			this.tableControl1.SuspendLayout();
			this.rowControl1.SuspendLayout();
			this.columnControl1.SuspendLayout();
			this.columnControl2.SuspendLayout();
			this.columnControl3.SuspendLayout();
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
			this.tableControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tableControl1.Dock")));
			this.tableControl1.Enabled = ((bool)(resources.GetObject("tableControl1.Enabled")));
			this.tableControl1.Font = ((System.Drawing.Font)(resources.GetObject("tableControl1.Font")));
			this.tableControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tableControl1.ImeMode")));
			this.tableControl1.Location = ((System.Drawing.Point)(resources.GetObject("tableControl1.Location")));
			this.tableControl1.Name = "tableControl1";
			this.tableControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tableControl1.RightToLeft")));
			this.tableControl1.Rows.Add(this.rowControl1);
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
			this.rowControl1.Columns.Add(this.columnControl2);
			this.rowControl1.Columns.Add(this.columnControl3);
			this.rowControl1.Controls.Add(this.columnControl1);
			this.rowControl1.Controls.Add(this.columnControl2);
			this.rowControl1.Controls.Add(this.columnControl3);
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
			this.columnControl1.Controls.Add(this.curveDisplayRight);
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
			this.columnControl1.WidthPercent = 0;
			this.columnControl1.WidthPixel = 0;
			this.columnControl1.WidthTypInt = 0;
			// 
			// curveDisplayRight
			// 
			this.curveDisplayRight.AccessibleDescription = resources.GetString("curveDisplayRight.AccessibleDescription");
			this.curveDisplayRight.AccessibleName = resources.GetString("curveDisplayRight.AccessibleName");
			this.curveDisplayRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("curveDisplayRight.Anchor")));
			this.curveDisplayRight.AutoScroll = ((bool)(resources.GetObject("curveDisplayRight.AutoScroll")));
			this.curveDisplayRight.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("curveDisplayRight.AutoScrollMargin")));
			this.curveDisplayRight.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("curveDisplayRight.AutoScrollMinSize")));
			this.curveDisplayRight.BackColor = System.Drawing.Color.White;
			this.curveDisplayRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("curveDisplayRight.BackgroundImage")));
			this.curveDisplayRight.ButtonsVisible = false;
			this.curveDisplayRight.ColorAxis = System.Drawing.Color.Transparent;
			this.curveDisplayRight.ColorBorder = System.Drawing.Color.Gray;
			this.curveDisplayRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("curveDisplayRight.Dock")));
			this.curveDisplayRight.EarSideInt = 1;
			this.curveDisplayRight.Enabled = ((bool)(resources.GetObject("curveDisplayRight.Enabled")));
			this.curveDisplayRight.Font = ((System.Drawing.Font)(resources.GetObject("curveDisplayRight.Font")));
			this.curveDisplayRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("curveDisplayRight.ImeMode")));
			this.curveDisplayRight.KeepAspectRatio = false;
			this.curveDisplayRight.LegendAnchor = ZalleRo.AppPlatform.Gui.GraphControl.LegendAnchors.BottomLeft;
			this.curveDisplayRight.LegendFloating = true;
			this.curveDisplayRight.LegendMultiLine = true;
			this.curveDisplayRight.LegendSelectEnabled = false;
			this.curveDisplayRight.Location = ((System.Drawing.Point)(resources.GetObject("curveDisplayRight.Location")));
			this.curveDisplayRight.MouseSelectControlKey = System.Windows.Forms.Keys.None;
			this.curveDisplayRight.Name = "curveDisplayRight";
			this.curveDisplayRight.ReadOnly = true;
			this.curveDisplayRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("curveDisplayRight.RightToLeft")));
			this.curveDisplayRight.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.TopRight;
			this.curveDisplayRight.SelectedGraphLine = null;
			this.curveDisplayRight.ShowGraphs = false;
			this.curveDisplayRight.Size = ((System.Drawing.Size)(resources.GetObject("curveDisplayRight.Size")));
			this.curveDisplayRight.TabIndex = ((int)(resources.GetObject("curveDisplayRight.TabIndex")));
			this.curveDisplayRight.TextCaption = resources.GetString("curveDisplayRight.TextCaption");
			this.curveDisplayRight.Visible = ((bool)(resources.GetObject("curveDisplayRight.Visible")));
			this.curveDisplayRight.XAxis = new ZalleRo.AppPlatform.Gui.Axis(this.curveDisplayRight, 100, 10000, false, 10, 1, 10, 10, "125, 250, 500, 1000, 2000, 4000, 8000", "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000", "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000");
			this.curveDisplayRight.YAxis = new ZalleRo.AppPlatform.Gui.Axis(this.curveDisplayRight, 0, 140, false, 10, 5, 20, 0, "", "", "");
			this.curveDisplayRight.GraphButtonClicked += new ZalleRo.AppPlatform.Gui.GraphControl.GraphButtonClickedHandler(this.curveDisplayRight_GraphButtonClicked);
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
			this.columnControl2.Controls.Add(this.curveDisplayToolBar);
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
			this.columnControl2.WidthPixel = 110;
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
			// curveDisplayToolBar
			// 
			this.curveDisplayToolBar.AccessibleDescription = resources.GetString("curveDisplayToolBar.AccessibleDescription");
			this.curveDisplayToolBar.AccessibleName = resources.GetString("curveDisplayToolBar.AccessibleName");
			this.curveDisplayToolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("curveDisplayToolBar.Anchor")));
			this.curveDisplayToolBar.AutoScroll = ((bool)(resources.GetObject("curveDisplayToolBar.AutoScroll")));
			this.curveDisplayToolBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("curveDisplayToolBar.AutoScrollMargin")));
			this.curveDisplayToolBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("curveDisplayToolBar.AutoScrollMinSize")));
			this.curveDisplayToolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("curveDisplayToolBar.BackgroundImage")));
			this.curveDisplayToolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("curveDisplayToolBar.Dock")));
			this.curveDisplayToolBar.Enabled = ((bool)(resources.GetObject("curveDisplayToolBar.Enabled")));
			this.curveDisplayToolBar.Font = ((System.Drawing.Font)(resources.GetObject("curveDisplayToolBar.Font")));
			this.curveDisplayToolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("curveDisplayToolBar.ImeMode")));
			this.curveDisplayToolBar.Location = ((System.Drawing.Point)(resources.GetObject("curveDisplayToolBar.Location")));
			this.curveDisplayToolBar.Name = "curveDisplayToolBar";
			this.curveDisplayToolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("curveDisplayToolBar.RightToLeft")));
			this.curveDisplayToolBar.Size = ((System.Drawing.Size)(resources.GetObject("curveDisplayToolBar.Size")));
			this.curveDisplayToolBar.TabIndex = ((int)(resources.GetObject("curveDisplayToolBar.TabIndex")));
			this.curveDisplayToolBar.Visible = ((bool)(resources.GetObject("curveDisplayToolBar.Visible")));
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
			this.columnControl3.Controls.Add(this.curveDisplayLeft);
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
			this.columnControl3.WidthPercent = 0;
			this.columnControl3.WidthPixel = 0;
			this.columnControl3.WidthTypInt = 0;
			// 
			// curveDisplayLeft
			// 
			this.curveDisplayLeft.AccessibleDescription = resources.GetString("curveDisplayLeft.AccessibleDescription");
			this.curveDisplayLeft.AccessibleName = resources.GetString("curveDisplayLeft.AccessibleName");
			this.curveDisplayLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("curveDisplayLeft.Anchor")));
			this.curveDisplayLeft.AutoScroll = ((bool)(resources.GetObject("curveDisplayLeft.AutoScroll")));
			this.curveDisplayLeft.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("curveDisplayLeft.AutoScrollMargin")));
			this.curveDisplayLeft.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("curveDisplayLeft.AutoScrollMinSize")));
			this.curveDisplayLeft.BackColor = System.Drawing.Color.White;
			this.curveDisplayLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("curveDisplayLeft.BackgroundImage")));
			this.curveDisplayLeft.ButtonsVisible = false;
			this.curveDisplayLeft.ColorAxis = System.Drawing.Color.Transparent;
			this.curveDisplayLeft.ColorBorder = System.Drawing.Color.Gray;
			this.curveDisplayLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("curveDisplayLeft.Dock")));
			this.curveDisplayLeft.EarSideInt = 0;
			this.curveDisplayLeft.Enabled = ((bool)(resources.GetObject("curveDisplayLeft.Enabled")));
			this.curveDisplayLeft.Font = ((System.Drawing.Font)(resources.GetObject("curveDisplayLeft.Font")));
			this.curveDisplayLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("curveDisplayLeft.ImeMode")));
			this.curveDisplayLeft.KeepAspectRatio = false;
			this.curveDisplayLeft.LegendAnchor = ZalleRo.AppPlatform.Gui.GraphControl.LegendAnchors.BottomLeft;
			this.curveDisplayLeft.LegendFloating = true;
			this.curveDisplayLeft.LegendMultiLine = true;
			this.curveDisplayLeft.LegendSelectEnabled = false;
			this.curveDisplayLeft.Location = ((System.Drawing.Point)(resources.GetObject("curveDisplayLeft.Location")));
			this.curveDisplayLeft.MouseSelectControlKey = System.Windows.Forms.Keys.None;
			this.curveDisplayLeft.Name = "curveDisplayLeft";
			this.curveDisplayLeft.ReadOnly = true;
			this.curveDisplayLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("curveDisplayLeft.RightToLeft")));
			this.curveDisplayLeft.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.TopLeft;
			this.curveDisplayLeft.SelectedGraphLine = null;
			this.curveDisplayLeft.ShowGraphs = false;
			this.curveDisplayLeft.Size = ((System.Drawing.Size)(resources.GetObject("curveDisplayLeft.Size")));
			this.curveDisplayLeft.TabIndex = ((int)(resources.GetObject("curveDisplayLeft.TabIndex")));
			this.curveDisplayLeft.TextCaption = resources.GetString("curveDisplayLeft.TextCaption");
			this.curveDisplayLeft.Visible = ((bool)(resources.GetObject("curveDisplayLeft.Visible")));
			this.curveDisplayLeft.XAxis = new ZalleRo.AppPlatform.Gui.Axis(this.curveDisplayLeft, 100, 10000, false, 10, 1, 10, 10, "125, 250, 500, 1000, 2000, 4000, 8000", "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000", "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000");
			this.curveDisplayLeft.YAxis = new ZalleRo.AppPlatform.Gui.Axis(this.curveDisplayLeft, 0, 140, false, 10, 5, 20, 0, "", "", "");
			this.curveDisplayLeft.GraphButtonClicked += new ZalleRo.AppPlatform.Gui.GraphControl.GraphButtonClickedHandler(this.curveDisplayLeft_GraphButtonClicked);
			// 
			// BinauralCurveDisplay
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
			this.Name = "BinauralCurveDisplay";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.tableControl1.ResumeLayout(false);
			this.rowControl1.ResumeLayout(false);
			this.columnControl1.ResumeLayout(false);
			this.columnControl2.ResumeLayout(false);
			this.columnControl3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
