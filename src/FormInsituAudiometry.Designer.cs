using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Gui;





namespace ZalleRo.FittingApp.Fentanix
{
	///<summary>
	///FormInsituAudiometry
	///</summary>
	public partial class FormInsituAudiometry : FormBase, System.Windows.Forms.IMessageFilter
	{
		#region Method InitializeComponent()	
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInsituAudiometry));
			this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
			this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.lblRequiredRight = new System.Windows.Forms.Label();
			this.lbStatusRight = new ZalleRo.AppPlatform.Gui.Label();
			this.cbUseForPrecalculationRight = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.CrossHairRight = new ZalleRo.AppPlatform.Gui.InSituCrosshairControl();
			this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.SignalIndicator = new ZalleRo.AppPlatform.Gui.RoundButton();
			this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.lblRequiredLeft = new System.Windows.Forms.Label();
			this.lbStatusLeft = new ZalleRo.AppPlatform.Gui.Label();
			this.cbUseForPrecalculationLeft = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.CrossHairLeft = new ZalleRo.AppPlatform.Gui.InSituCrosshairControl();
			this.rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl4 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.panelVentRight = new ZalleRo.AppPlatform.Gui.Panel();
			this.cbVentRight = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.labelVentRight = new System.Windows.Forms.Label();
			this.columnControl8 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.columnControl5 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.panelVentLeft = new ZalleRo.AppPlatform.Gui.Panel();
			this.labelVentLeft = new System.Windows.Forms.Label();
			this.cbVentLeft = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.rowControl3 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl6 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.captionPanel1 = new ZalleRo.AppPlatform.Gui.CaptionPanel();
			this.groupBox3 = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.check6000 = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.check1500 = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.check3000 = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.check750 = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.check250 = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.checkExtendedRange = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.captionPanel2 = new ZalleRo.AppPlatform.Gui.CaptionPanel();
			this.lblTalkToClient = new System.Windows.Forms.Label();
			this.label8 = new ZalleRo.AppPlatform.Gui.Label();
			this.btTalkToClient = new ZalleRo.AppPlatform.Gui.RoundButton();
			this.TalkToClientImage = new ZalleRo.AppPlatform.Gui.ImageSet(this.components);
			this.audiogramSelector = new ZalleRo.FittingApp.Fentanix.AudiogramSelector2B();
			this.mcOverallGain = new ZalleRo.FittingApp.Fentanix.ModifierControl();
			this.tableControl1.SuspendLayout();
			this.rowControl1.SuspendLayout();
			this.columnControl1.SuspendLayout();
			this.columnControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SignalIndicator)).BeginInit();
			this.columnControl3.SuspendLayout();
			this.rowControl2.SuspendLayout();
			this.columnControl4.SuspendLayout();
			this.panelVentRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbVentRight)).BeginInit();
			this.columnControl5.SuspendLayout();
			this.panelVentLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbVentLeft)).BeginInit();
			this.rowControl3.SuspendLayout();
			this.columnControl6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.captionPanel1)).BeginInit();
			this.captionPanel1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.captionPanel2)).BeginInit();
			this.captionPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btTalkToClient)).BeginInit();
			this.SuspendLayout();
			// 
			// tableControl1
			// 
			this.tableControl1.Controls.Add(this.rowControl1);
			this.tableControl1.Controls.Add(this.rowControl2);
			this.tableControl1.Controls.Add(this.rowControl3);
			resources.ApplyResources(this.tableControl1, "tableControl1");
			this.tableControl1.Name = "tableControl1";
			this.tableControl1.Rows.Add(this.rowControl1);
			this.tableControl1.Rows.Add(this.rowControl2);
			this.tableControl1.Rows.Add(this.rowControl3);
			// 
			// rowControl1
			// 
			resources.ApplyResources(this.rowControl1, "rowControl1");
			this.rowControl1.Columns.Add(this.columnControl1);
			this.rowControl1.Columns.Add(this.columnControl2);
			this.rowControl1.Columns.Add(this.columnControl3);
			this.rowControl1.Controls.Add(this.columnControl1);
			this.rowControl1.Controls.Add(this.columnControl2);
			this.rowControl1.Controls.Add(this.columnControl3);
			this.rowControl1.HeightPercent = 57;
			this.rowControl1.HeightTypeInt = 1;
			this.rowControl1.Name = "rowControl1";
			// 
			// columnControl1
			// 
			resources.ApplyResources(this.columnControl1, "columnControl1");
			this.columnControl1.Controls.Add(this.lblRequiredRight);
			this.columnControl1.Controls.Add(this.lbStatusRight);
			this.columnControl1.Controls.Add(this.cbUseForPrecalculationRight);
			this.columnControl1.Controls.Add(this.CrossHairRight);
			this.columnControl1.Name = "columnControl1";
			this.columnControl1.WidthPercent = 45;
			this.columnControl1.WidthTypInt = 1;
			// 
			// lblRequiredRight
			// 
			resources.ApplyResources(this.lblRequiredRight, "lblRequiredRight");
			this.lblRequiredRight.BackColor = System.Drawing.SystemColors.Window;
			this.lblRequiredRight.Name = "lblRequiredRight";
			// 
			// lbStatusRight
			// 
			this.lbStatusRight.BackColor = System.Drawing.Color.LightGray;
			this.lbStatusRight.FontSize = ZalleRo.AppPlatform.Gui.FontSize.FS_10;
			this.lbStatusRight.Image = null;
			resources.ApplyResources(this.lbStatusRight, "lbStatusRight");
			this.lbStatusRight.Name = "lbStatusRight";
			// 
			// cbUseForPrecalculationRight
			// 
			resources.ApplyResources(this.cbUseForPrecalculationRight, "cbUseForPrecalculationRight");
			this.cbUseForPrecalculationRight.BackColor = System.Drawing.Color.White;
			this.cbUseForPrecalculationRight.Name = "cbUseForPrecalculationRight";
			this.cbUseForPrecalculationRight.UseVisualStyleBackColor = false;
			this.cbUseForPrecalculationRight.Click += new System.EventHandler(this.OnClickUseForPrecalculationRight);
			// 
			// CrossHairRight
			// 
			this.CrossHairRight.BackColor = System.Drawing.Color.White;
			this.CrossHairRight.BandsColor = System.Drawing.Color.LightCyan;
			this.CrossHairRight.BorderBottom = 70;
			this.CrossHairRight.BorderTop = 40;
			this.CrossHairRight.ColorAxis = System.Drawing.Color.Transparent;
			this.CrossHairRight.ColorBorder = System.Drawing.Color.DarkGray;
			this.CrossHairRight.CrossColor = System.Drawing.Color.Green;
			this.CrossHairRight.CrossWidth = 1F;
			resources.ApplyResources(this.CrossHairRight, "CrossHairRight");
			this.CrossHairRight.HairColor = System.Drawing.Color.Red;
			this.CrossHairRight.HairWidth = 1F;
			this.CrossHairRight.KeepAspectRatio = false;
			this.CrossHairRight.MaxLimiter = null;
			this.CrossHairRight.MinLimiter = null;
			this.CrossHairRight.Name = "CrossHairRight";
			this.CrossHairRight.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.RightSide;
			this.CrossHairRight.ToolTipOnGrid = true;
			this.CrossHairRight.XAxis = new ZalleRo.AppPlatform.Gui.Axis(this.CrossHairRight, ExtendedLimit, 10000, false, 10, 1, 10, 10,"125, 250, 500, 1000, 2000, 4000, 8000",  "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000",  "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000");
			this.CrossHairRight.YAxis = new ZalleRo.AppPlatform.Gui.Axis(this.CrossHairRight, -5, 130, true, 20, 1, 10, 0, "", "", "");
			this.CrossHairRight.CrossHairMoved += new ZalleRo.AppPlatform.Gui.CrosshairControl.CrossHairMovedHandler(this.OnCrossHairMovedRight);
			this.CrossHairRight.BeforeDeletePoint += new System.ComponentModel.CancelEventHandler(this.OnDeletePointRight);
			this.CrossHairRight.DoubleClick += new System.EventHandler(this.OnDoubleClickRight);
			this.CrossHairRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUpRight);
			this.CrossHairRight.GraphButtonClicked += new ZalleRo.AppPlatform.Gui.GraphControl.GraphButtonClickedHandler(this.OnDeleteButtonClickedRight);
			this.CrossHairRight.DataPointChanged += new ZalleRo.AppPlatform.Gui.GraphControl.DataPointChangedHandler(this.OnDataPointChangedRight);
			this.CrossHairRight.Click += new System.EventHandler(this.OnClickRight);
			this.CrossHairRight.NoResponse += new System.EventHandler(this.OnNoResponseRight);
			this.CrossHairRight.AlwaysResponse += new System.EventHandler(this.OnAlwaysResponseRight);
			this.CrossHairRight.IsNoResponseLimitReached += new System.ComponentModel.CancelEventHandler(this.OnIsNoResponseReachedRight);
			this.CrossHairRight.IsAlwaysResponseLimitReached += new System.ComponentModel.CancelEventHandler(this.OnIsAlwaysResponseReachedRight);
			this.CrossHairRight.IsDataPointAvailable += new System.ComponentModel.CancelEventHandler(this.OnIsDataPointAvailableForDeleteRight);
			// 
			// columnControl2
			// 
			resources.ApplyResources(this.columnControl2, "columnControl2");
			this.columnControl2.Controls.Add(this.label7);
			this.columnControl2.Controls.Add(this.label6);
			this.columnControl2.Controls.Add(this.SignalIndicator);
			this.columnControl2.Name = "columnControl2";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.ForeColor = System.Drawing.Color.Blue;
			this.label7.Name = "label7";
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// SignalIndicator
			// 
			this.SignalIndicator.BackColor = System.Drawing.Color.Red;
			this.SignalIndicator.BorderSize = 0;
			this.SignalIndicator.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.SignalIndicator, "SignalIndicator");
			this.SignalIndicator.Name = "SignalIndicator";
			this.SignalIndicator.RenderStyle = ZalleRo.AppPlatform.Gui.RenderStyle.Round;
			this.SignalIndicator.TabStop = false;
			this.SignalIndicator.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownSignalIndicator);
			this.SignalIndicator.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUpSignalIndicator);
			// 
			// columnControl3
			// 
			resources.ApplyResources(this.columnControl3, "columnControl3");
			this.columnControl3.Controls.Add(this.lblRequiredLeft);
			this.columnControl3.Controls.Add(this.lbStatusLeft);
			this.columnControl3.Controls.Add(this.cbUseForPrecalculationLeft);
			this.columnControl3.Controls.Add(this.CrossHairLeft);
			this.columnControl3.Name = "columnControl3";
			this.columnControl3.WidthPercent = 45;
			this.columnControl3.WidthTypInt = 1;
			// 
			// lblRequiredLeft
			// 
			resources.ApplyResources(this.lblRequiredLeft, "lblRequiredLeft");
			this.lblRequiredLeft.BackColor = System.Drawing.SystemColors.Window;
			this.lblRequiredLeft.Name = "lblRequiredLeft";
			this.lblRequiredLeft.UseMnemonic = false;
			// 
			// lbStatusLeft
			// 
			this.lbStatusLeft.BackColor = System.Drawing.Color.LightGray;
			this.lbStatusLeft.FontSize = ZalleRo.AppPlatform.Gui.FontSize.FS_10;
			this.lbStatusLeft.Image = null;
			resources.ApplyResources(this.lbStatusLeft, "lbStatusLeft");
			this.lbStatusLeft.Name = "lbStatusLeft";
			// 
			// cbUseForPrecalculationLeft
			// 
			resources.ApplyResources(this.cbUseForPrecalculationLeft, "cbUseForPrecalculationLeft");
			this.cbUseForPrecalculationLeft.BackColor = System.Drawing.Color.White;
			this.cbUseForPrecalculationLeft.Name = "cbUseForPrecalculationLeft";
			this.cbUseForPrecalculationLeft.UseVisualStyleBackColor = false;
			this.cbUseForPrecalculationLeft.Click += new System.EventHandler(this.OnClickUseForPrecalculationLeft);
			// 
			// CrossHairLeft
			// 
			this.CrossHairLeft.BackColor = System.Drawing.Color.White;
			this.CrossHairLeft.BandsColor = System.Drawing.Color.LightCyan;
			this.CrossHairLeft.BorderBottom = 70;
			this.CrossHairLeft.BorderTop = 40;
			this.CrossHairLeft.ColorAxis = System.Drawing.Color.Transparent;
			this.CrossHairLeft.ColorBorder = System.Drawing.Color.DarkGray;
			this.CrossHairLeft.CrossColor = System.Drawing.Color.Green;
			this.CrossHairLeft.CrossWidth = 1F;
			resources.ApplyResources(this.CrossHairLeft, "CrossHairLeft");
			this.CrossHairLeft.HairColor = System.Drawing.Color.Blue;
			this.CrossHairLeft.HairWidth = 1F;
			this.CrossHairLeft.KeepAspectRatio = false;
			this.CrossHairLeft.MaxLimiter = null;
			this.CrossHairLeft.MinLimiter = null;
			this.CrossHairLeft.Name = "CrossHairLeft";
			this.CrossHairLeft.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.LeftSide;
			this.CrossHairLeft.XAxis = new ZalleRo.AppPlatform.Gui.Axis(this.CrossHairLeft, ExtendedLimit, 10000, false, 10, 1, 10, 10, "125, 250, 500, 1000, 2000, 4000, 8000", "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000", "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000");
			this.CrossHairLeft.YAxis = new ZalleRo.AppPlatform.Gui.Axis(this.CrossHairLeft, -5, 130, true, 20, 1, 10, 0, "", "", "");
			this.CrossHairLeft.CrossHairMoved += new ZalleRo.AppPlatform.Gui.CrosshairControl.CrossHairMovedHandler(this.OnCrossHairMovedLeft);
			this.CrossHairLeft.BeforeDeletePoint += new System.ComponentModel.CancelEventHandler(this.OnDeletePointLeft);
			this.CrossHairLeft.DoubleClick += new System.EventHandler(this.OnDoubleClickLeft);
			this.CrossHairLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUpLeft);
			this.CrossHairLeft.GraphButtonClicked += new ZalleRo.AppPlatform.Gui.GraphControl.GraphButtonClickedHandler(this.OnDeleteButtonClickedLeft);
			this.CrossHairLeft.DataPointChanged += new ZalleRo.AppPlatform.Gui.GraphControl.DataPointChangedHandler(this.OnDataPointChangedLeft);
			this.CrossHairLeft.Click += new System.EventHandler(this.OnClickLeft);
			this.CrossHairLeft.NoResponse += new System.EventHandler(this.OnNoResponseLeft);
			this.CrossHairLeft.AlwaysResponse += new System.EventHandler(this.OnAlwaysResponseLeft);
			this.CrossHairLeft.IsNoResponseLimitReached += new System.ComponentModel.CancelEventHandler(this.OnIsNoResponseReachedLeft);
			this.CrossHairLeft.IsAlwaysResponseLimitReached += new System.ComponentModel.CancelEventHandler(this.OnIsAlwaysResponseReachedLeft);
			this.CrossHairLeft.IsDataPointAvailable += new System.ComponentModel.CancelEventHandler(this.OnIsDataPointAvailableForDeleteLeft);
			// 
			// rowControl2
			// 
			resources.ApplyResources(this.rowControl2, "rowControl2");
			this.rowControl2.Columns.Add(this.columnControl4);
			this.rowControl2.Columns.Add(this.columnControl8);
			this.rowControl2.Columns.Add(this.columnControl5);
			this.rowControl2.Controls.Add(this.columnControl4);
			this.rowControl2.Controls.Add(this.columnControl8);
			this.rowControl2.Controls.Add(this.columnControl5);
			this.rowControl2.HeightPercent = 13;
			this.rowControl2.HeightTypeInt = 1;
			this.rowControl2.Name = "rowControl2";
			// 
			// columnControl4
			// 
			resources.ApplyResources(this.columnControl4, "columnControl4");
			this.columnControl4.Controls.Add(this.panelVentRight);
			this.columnControl4.Name = "columnControl4";
			this.columnControl4.WidthPercent = 45;
			this.columnControl4.WidthTypInt = 1;
			// 
			// panelVentRight
			// 
			resources.ApplyResources(this.panelVentRight, "panelVentRight");
			this.panelVentRight.BackColor = System.Drawing.Color.LightGray;
			this.panelVentRight.Controls.Add(this.cbVentRight);
			this.panelVentRight.Controls.Add(this.labelVentRight);
			this.panelVentRight.Name = "panelVentRight";
			this.panelVentRight.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelVentRight_Layout);
			// 
			// cbVentRight
			// 
			this.cbVentRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbVentRight, "cbVentRight");
			this.cbVentRight.Name = "cbVentRight";
			this.cbVentRight.SelectionChangeCommitted += new System.EventHandler(this.OnVentChangedRight);
			// 
			// labelVentRight
			// 
			this.labelVentRight.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelVentRight, "labelVentRight");
			this.labelVentRight.Name = "labelVentRight";
			// 
			// columnControl8
			// 
			resources.ApplyResources(this.columnControl8, "columnControl8");
			this.columnControl8.Name = "columnControl8";
			// 
			// columnControl5
			// 
			resources.ApplyResources(this.columnControl5, "columnControl5");
			this.columnControl5.Controls.Add(this.panelVentLeft);
			this.columnControl5.Name = "columnControl5";
			this.columnControl5.WidthPercent = 45;
			this.columnControl5.WidthTypInt = 1;
			// 
			// panelVentLeft
			// 
			resources.ApplyResources(this.panelVentLeft, "panelVentLeft");
			this.panelVentLeft.BackColor = System.Drawing.Color.LightGray;
			this.panelVentLeft.Controls.Add(this.labelVentLeft);
			this.panelVentLeft.Controls.Add(this.cbVentLeft);
			this.panelVentLeft.Name = "panelVentLeft";
			this.panelVentLeft.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelVentLeft_Layout);
			// 
			// labelVentLeft
			// 
			resources.ApplyResources(this.labelVentLeft, "labelVentLeft");
			this.labelVentLeft.Name = "labelVentLeft";
			// 
			// cbVentLeft
			// 
			this.cbVentLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbVentLeft, "cbVentLeft");
			this.cbVentLeft.Name = "cbVentLeft";
			this.cbVentLeft.SelectionChangeCommitted += new System.EventHandler(this.OnVentChangedLeft);
			// 
			// rowControl3
			// 
			resources.ApplyResources(this.rowControl3, "rowControl3");
			this.rowControl3.Columns.Add(this.columnControl6);
			this.rowControl3.Controls.Add(this.columnControl6);
			this.rowControl3.HeightPixel = 180;
			this.rowControl3.HeightTypeInt = 2;
			this.rowControl3.Name = "rowControl3";
			// 
			// columnControl6
			// 
			resources.ApplyResources(this.columnControl6, "columnControl6");
			this.columnControl6.Controls.Add(this.captionPanel1);
			this.columnControl6.Controls.Add(this.captionPanel2);
			this.columnControl6.Name = "columnControl6";
			this.columnControl6.WidthPercent = 57;
			this.columnControl6.WidthTypInt = 1;
			// 
			// captionPanel1
			// 
			this.captionPanel1.ButtonImage = null;
			this.captionPanel1.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanel1.Controls.Add(this.groupBox3);
			this.captionPanel1.Controls.Add(this.checkExtendedRange);
			this.captionPanel1.Controls.Add(this.audiogramSelector);
			resources.ApplyResources(this.captionPanel1, "captionPanel1");
			this.captionPanel1.Name = "captionPanel1";
			this.captionPanel1.TextHeight = 20;
			// 
			// groupBox3
			// 
			this.groupBox3.BorderSize = 1;
			this.groupBox3.Controls.Add(this.check6000);
			this.groupBox3.Controls.Add(this.check1500);
			this.groupBox3.Controls.Add(this.check3000);
			this.groupBox3.Controls.Add(this.check750);
			this.groupBox3.Controls.Add(this.check250);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// check6000
			// 
			resources.ApplyResources(this.check6000, "check6000");
			this.check6000.Name = "check6000";
			this.check6000.Tag = "6000";
			this.check6000.Click += new System.EventHandler(this.OnClick6000Hz);
			// 
			// check1500
			// 
			resources.ApplyResources(this.check1500, "check1500");
			this.check1500.Name = "check1500";
			this.check1500.Tag = "1500";
			this.check1500.Click += new System.EventHandler(this.OnClick1500Hz);
			// 
			// check3000
			// 
			resources.ApplyResources(this.check3000, "check3000");
			this.check3000.Name = "check3000";
			this.check3000.Tag = "3000";
			this.check3000.Click += new System.EventHandler(this.OnClick3000Hz);
			// 
			// check750
			// 
			resources.ApplyResources(this.check750, "check750");
			this.check750.Name = "check750";
			this.check750.Tag = "750";
			this.check750.Click += new System.EventHandler(this.OnClick750Hz);
			// 
			// check250
			// 
			resources.ApplyResources(this.check250, "check250");
			this.check250.Name = "check250";
			this.check250.Tag = "250";
			this.check250.Click += new System.EventHandler(this.OnClick250Hz);
			// 
			// checkExtendedRange
			// 
			resources.ApplyResources(this.checkExtendedRange, "checkExtendedRange");
			this.checkExtendedRange.Name = "checkExtendedRange";
			this.checkExtendedRange.Click += new System.EventHandler(this.checkExtendedRange_Click);
			// 
			// captionPanel2
			// 
			resources.ApplyResources(this.captionPanel2, "captionPanel2");
			this.captionPanel2.ButtonImage = null;
			this.captionPanel2.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanel2.Controls.Add(this.lblTalkToClient);
			this.captionPanel2.Controls.Add(this.label8);
			this.captionPanel2.Controls.Add(this.btTalkToClient);
			this.captionPanel2.Controls.Add(this.mcOverallGain);
			this.captionPanel2.Name = "captionPanel2";
			this.captionPanel2.TextHeight = 20;
			// 
			// lblTalkToClient
			// 
			resources.ApplyResources(this.lblTalkToClient, "lblTalkToClient");
			this.lblTalkToClient.Name = "lblTalkToClient";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Image = null;
			this.label8.Name = "label8";
			// 
			// btTalkToClient
			// 
			resources.ApplyResources(this.btTalkToClient, "btTalkToClient");
			this.btTalkToClient.ImageSet = this.TalkToClientImage;
			this.btTalkToClient.Name = "btTalkToClient";
			this.btTalkToClient.Click += new System.EventHandler(this.OnClickTalkToClient);
			// 
			// TalkToClientImage
			// 
			this.TalkToClientImage.Images.AddRange(new System.Drawing.Image[] {
			((System.Drawing.Image)(resources.GetObject("TalkToClientImage.Images"))),
			((System.Drawing.Image)(resources.GetObject("TalkToClientImage.Images1")))});
			this.TalkToClientImage.ImageSize = new System.Drawing.Size(60, 60);
			// 
			// audiogramSelector
			// 
			resources.ApplyResources(this.audiogramSelector, "audiogramSelector");
			this.audiogramSelector.Name = "audiogramSelector";
			this.audiogramSelector.SelectedGraphType = ((ZalleRo.AppPlatform.Gui.AudiogramControl.GraphTypes)(-1));
			this.audiogramSelector.SelectedGraphTypeChanged += new System.EventHandler(this.OnSelectedGraphTypeChanged);
			// 
			// mcOverallGain
			// 
			resources.ApplyResources(this.mcOverallGain, "mcOverallGain");
			this.mcOverallGain.BottomEnabled = true;
			this.mcOverallGain.Increment = 5;
			this.mcOverallGain.LabelBottom = "Value";
			this.mcOverallGain.LabelTop = "Label";
			this.mcOverallGain.Name = "mcOverallGain";
			this.mcOverallGain.TopEnabled = true;
			this.mcOverallGain.ModifierChanged += new ZalleRo.FittingApp.Fentanix.ModifierChangedEventHandler(this.OnOverallGainChanged);
			// 
			// FormInsituAudiometry
			// 
			this.Controls.Add(this.tableControl1);
			this.Name = "FormInsituAudiometry";
			resources.ApplyResources(this, "$this");
			this.SizeChanged += new System.EventHandler(this.OnResize);
			this.tableControl1.ResumeLayout(false);
			this.rowControl1.ResumeLayout(false);
			this.columnControl1.ResumeLayout(false);
			this.columnControl1.PerformLayout();
			this.columnControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SignalIndicator)).EndInit();
			this.columnControl3.ResumeLayout(false);
			this.columnControl3.PerformLayout();
			this.rowControl2.ResumeLayout(false);
			this.columnControl4.ResumeLayout(false);
			this.panelVentRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cbVentRight)).EndInit();
			this.columnControl5.ResumeLayout(false);
			this.panelVentLeft.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cbVentLeft)).EndInit();
			this.rowControl3.ResumeLayout(false);
			this.columnControl6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.captionPanel1)).EndInit();
			this.captionPanel1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.captionPanel2)).EndInit();
			this.captionPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btTalkToClient)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
