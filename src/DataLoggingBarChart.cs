/*
 * Shows one side's per-program average volume correction from data logging as a bar chart, in
 * either automatic or manual mode. Initialize stores the side, the helper and the mode, then
 * InitControls sets the title and the no-data message, subscribes to the chart's bar mouse events
 * and calls UpdateBars. UpdateBars rebuilds every bar from the side's logging provider and tags
 * each bar with its program ID. Bar hover, leave and click are passed on as BarChartHoverOrLeave
 * and BarChartClick with that ID, and 0xffff stands for no program. UpdateBars reads _dlHelper, so
 * Initialize has to run before it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.FittingApp.GuiApplication.GuiImpl;
using Side = ZalleRo.AppFramework.Side;

namespace ZalleRo.FittingApp.Fentanix
{
  public class DataLoggingBarChart : UserControl
  {
    public event BarChartEventHandler BarChartHoverOrLeave;
    public event BarChartEventHandler BarChartClick;

    /// <summary>
    /// Sentinel sent to BarChartHoverOrLeave when the mouse leaves a bar or a bar carries no usable
    /// program tag.
    /// </summary>
    private const ushort _noProgramSelected = 0xffff;

    /// <summary>
    /// Designer placeholder bars shown only at design time, because UpdateBars clears the
    /// collection on its first call.
    /// </summary>
    private BarChartItem barChartItem1;
    private BarChartItem barChartItem2;
    private BarChartItem barChartItem3;
    private BarChartItem barChartItem4;
    private BarChart barChart;
    private ToolTip toolTipControl;
    private ZalleRo.AppPlatform.Gui.Label labelTitle;
    private ZalleRo.AppPlatform.Gui.Panel panelMain;
    private ZalleRo.AppPlatform.Gui.Label labelNoData;
    private System.ComponentModel.IContainer components;

    private Side _side;
    private DataLoggingHelper _dlHelper;
    private bool _isAutomatic;

    public DataLoggingBarChart()
    {
      InitializeComponent();
    }

    public void Initialize(Side side, DataLoggingHelper dlHelper, bool isAutomatic)
    {
      _side = side;
      _dlHelper = dlHelper;
      _isAutomatic = isAutomatic;

      InitControls();
    }

    [System.ComponentModel.Browsable(false)]
    public BarChart BarChart
    {
      get { return barChart; }
    }

    [System.ComponentModel.Browsable(false)]
    public void UpdateBars()
    {
      double val = 0;

      BarChartItemCollection bars = this.barChart.Bars;
      // Clearing comes before the fitting and data checks, so with no fitting or no logging data
      // the chart stays empty.
      bars.Clear();

      if (FittingTools.GetCurrentFitting(_side) != null)
      {
        if (this._dlHelper.HasLoggingData(this._side))
        {
          int i = 1;
          var programIDs
            = _isAutomatic
                ? DLP.AverageVolCorrAutomaticProgramIDs
                : DLP.AverageVolCorrManualProgramIDs;
          foreach (ushort programID in programIDs)
          {
            val = _isAutomatic
                    ? DLP.GetProgramAverageVolCorrAutomaticMode(programID)
                    : DLP.GetProgramAverageVolCorrManualMode(programID);
            // Corrections under 1 dB in magnitude are zeroed, so 0.7 becomes a zero-height bar
            // labelled "0 dB".
            if (Math.Abs(val) < 1.0D)
            {
              val = 0.0D;
            }

            var curBarItem
              = new BarChartItem(GetFormattedFloatValue(val),
                                 GetTextValue(val),
                                 ColorBar);
            curBarItem.Label
              = DataLoggingTools.GetProgramString(
                  FittingTools.GetCurrentFitting(_side).GetProgramNode(
                    programID), _isAutomatic);
            // The program ID stored here is what the hover and click handlers read back to raise
            // their events.
            curBarItem.Tag = programID;
            curBarItem.ValueTextColor = ColorBar;
            curBarItem.FillColor = ColorBar;
            // A bar is drawn as an outline only when its correction is not applied, and the
            // tooltip reads this flag.
            curBarItem.DrawFrameOnly = !DLP.IsAverageVolCorrApplied(programID);
            curBarItem.BorderStyle = BarBorderStyle.None;
            bars.Add(curBarItem);

            ++i;
          }
          if (programIDs.Length > 0)
          {
            // The division is integer division: one program gives 2, two give 1, and three or more
            // give 0, which the Max raises to 0.5.
            barChart.BarWidthGapWidthRatio
              = (float)Math.Max(2 / programIDs.Length, 0.5);
          }
        }
      }
    }

    [System.ComponentModel.Browsable(false)]
    public int[] XLinePositions
    {
      get
      {
        // Chart line positions in pixels from the control's upper border, ordered upper, middle,
        // lower.
        return new int[]
        {
          this.barChart.LinePosUpperFromUpperControlBorder,
          this.barChart.LinePosMiddleFromUpperControlBorder,
          this.barChart.LinePosLowerFromUpperControlBorder
        };
      }
    }

    #region private

    private void InitControls()
    {
      labelNoData.Visible = false;
      if (FittingTools.GetCurrentFitting(_side) != null)
      {
        // The title reads the learning flag from the Both-side provider but takes automatic mode
        // from this control.
        labelTitle.Text = _dlHelper.DLProvider(Side.Both).LearningEnabled && _isAutomatic
                            ? GuiStrings.GetString("DataLogging.AppliedLearning")
                            : GuiStrings.GetString("DataLogging.SuggestedTuning");
        labelTitle.ForeColor = SideColor.Get((int)_side);

        if (!_dlHelper.HasLoggingData(_side)){
          // With no logging data, the reference lines are hidden by drawing them in the background
          // color.
          barChart.LineColor = barChart.BackColor;
          labelNoData.Visible = true;
          labelNoData.Text = GuiStrings.GetString("Msg.NoValidLoggingData");
        }
      }
      else
      {
        barChart.Hide();
        labelNoData.Visible = true;
        labelNoData.Text = GuiStrings.GetString("Text.NoInstrument");
        labelTitle.Text = "";
        labelTitle.ForeColor = DataLoggingTools.DisabledColor;
      }

      // Each call of Initialize subscribes these handlers once more.
      barChart.MouseBarHover += new BarChart.BarChartMouseBarEventHandler(barChart_MouseBarHover);
      barChart.MouseBarLeave += new BarChart.BarChartMouseBarEventHandler(barChart_MouseBarLeave);
      barChart.MouseBarClick += new BarChart.BarChartMouseBarEventHandler(barChart_MouseBarClick);

      UpdateBars();
    }

    private System.Drawing.Color ColorBar
    {
      get { return SideColor.GetBackground((int)_side); }
    }

    private System.Drawing.Color ColorBarDisabled
    {
      get { return System.Drawing.Color.Gray; }
    }



    /// <summary>
    /// Looked up from the helper on every access, never cached.
    /// </summary>
    private ZalleRo.AppPlatform.HIManager.IDataLoggingProvider DLP
        => _dlHelper.DLProvider(_side);

    private float GetFormattedFloatValue(double val)
    {
      // Rounds to whole dB, so 1.4 gives 1 and -2.6 gives -3, and returns 0 when the side has no
      // logging data.
      return _dlHelper.HasLoggingData(_side) ? (float)Math.Round(val, 0) : (float)0;
    }

    private string GetTextValue(double val)
    {
      // The number uses the current culture, so 1.4 is shown as "1 dB".
      return _dlHelper.HasLoggingData(_side)
               ? Math.Abs(val) <= 0.5 && Math.Abs(val) > 0
                   ? "< +/-1 dB"
                   : GetFormattedFloatValue(val).ToString(NumberFormatInfo.CurrentInfo) + " dB"
               : "0 dB";
    }

    private void OnBarChartHoverOrLeave(ushort programID)
    {
      if (BarChartHoverOrLeave != null)
      {
        BarChartHoverOrLeave(this, programID);
      }
    }

    private void OnBarChartClick(ushort programID)
    {
      if (BarChartClick != null)
      {
        BarChartClick(this, programID);
      }
    }

    #endregion

    #region event handling

    /// <summary>
    /// The tooltip shows the bar's value text followed by its applied or not-applied state in
    /// parentheses.
    /// </summary>
    private void barChart_MouseBarHover(object sender, BarChart.BarChartMouseBarEventArgs e)
    {
      BarChartItem curBarItem = barChart.Bars[e.BarIndex];
      string sTip = curBarItem.ValueText + " (";
      sTip += curBarItem.DrawFrameOnly
                ? GuiStrings.GetString("DataLogging.NotApplied")
                : GuiStrings.GetString("DataLogging.Applied");
      sTip += ")";
      toolTipControl.SetToolTip(barChart, sTip);

      // A missing tag or a sentinel tag is reported as the sentinel, so subscribers always get a
      // notification on hover.
      if (curBarItem.Tag != null && (ushort) curBarItem.Tag != _noProgramSelected)
      {
        OnBarChartHoverOrLeave((ushort) curBarItem.Tag);
      }
      else
      {
        OnBarChartHoverOrLeave(_noProgramSelected);
      }
    }

    private void barChart_MouseBarLeave(object sender, BarChart.BarChartMouseBarEventArgs e)
    {
      // Leaving a bar removes the tooltip and reports that no program is selected.
      toolTipControl.RemoveAll();
      OnBarChartHoverOrLeave(_noProgramSelected);
    }

    private void barChart_MouseBarClick(object sender, BarChart.BarChartMouseBarEventArgs e)
    {
      BarChartItem curBarItem = barChart.Bars[e.BarIndex];
      // Clicks on bars without a valid program tag are ignored.
      if (curBarItem.Tag != null && (ushort) curBarItem.Tag != _noProgramSelected)
      {
        var programID = (ushort) curBarItem.Tag;
        OnBarChartClick(programID);
        // The applied state is read again after subscribers run, so a change they make to the
        // correction shows at once as filled or outlined.
        curBarItem.DrawFrameOnly = !DLP.IsAverageVolCorrApplied(programID);
      }
    }

    #endregion

    #region Dispose Handling

    protected override void Dispose(bool disposing)
    {
      // components owns the tooltip, so it is disposed here with the control.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.toolTipControl = new ToolTip(this.components);
      this.panelMain = new ZalleRo.AppPlatform.Gui.Panel();
      this.labelNoData = new ZalleRo.AppPlatform.Gui.Label();
      this.labelTitle = new ZalleRo.AppPlatform.Gui.Label();
      this.barChart = new BarChart();
      this.barChartItem1 = new BarChartItem();
      this.barChartItem2 = new BarChartItem();
      this.barChartItem3 = new BarChartItem();
      this.barChartItem4 = new BarChartItem();
      this.panelMain.SuspendLayout();
      this.SuspendLayout();
      //
      // toolTipControl
      //
      this.toolTipControl.AutomaticDelay = 50;
      this.toolTipControl.AutoPopDelay = 5000;
      this.toolTipControl.InitialDelay = 1;
      this.toolTipControl.ReshowDelay = 10;
      //
      // panelMain
      //
      this.panelMain.Controls.Add(this.labelNoData);
      this.panelMain.Controls.Add(this.labelTitle);
      this.panelMain.Controls.Add(this.barChart);
      this.panelMain.Dock = DockStyle.Fill;
      this.panelMain.Location = new System.Drawing.Point(0, 0);
      this.panelMain.Name = "panelMain";
      this.panelMain.Padding = new Padding(8);
      this.panelMain.Size = new System.Drawing.Size(480, 384);
      this.panelMain.TabIndex = 5;
      //
      // labelNoData
      //
      this.labelNoData.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      this.labelNoData.FontStyle = System.Drawing.FontStyle.Bold;
      this.labelNoData.ForeColor = System.Drawing.Color.Gray;
      this.labelNoData.Location = new System.Drawing.Point(16, 160);
      this.labelNoData.Name = "labelNoData";
      this.labelNoData.Size = new System.Drawing.Size(448, 48);
      this.labelNoData.TabIndex = 24;
      this.labelNoData.Text = "No valid data available";
      this.labelNoData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      //
      // labelTitle
      //
      this.labelTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.labelTitle.FontStyle = System.Drawing.FontStyle.Bold;
      this.labelTitle.Location = new System.Drawing.Point(20, 4);
      this.labelTitle.Name = "labelTitle";
      this.labelTitle.Size = new System.Drawing.Size(440, 16);
      this.labelTitle.TabIndex = 5;
      this.labelTitle.Text = "AutoPilot Programs";
      this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      //
      // barChart
      //
      this.barChart.Bars.AddRange(new BarChartItem[]
      {
        this.barChartItem1,
        this.barChartItem2,
        this.barChartItem3,
        this.barChartItem4
      });
      this.barChart.BorderSize = 1;
      this.barChart.Dock = DockStyle.Fill;
      this.barChart.LinePosLower = -6f;
      this.barChart.LinePosUpper = 6f;
      this.barChart.Location = new System.Drawing.Point(8, 8);
      this.barChart.Name = "barChart";
      this.barChart.NumberOfLegendLines = 3;
      this.barChart.ScaleMaxY = 8f;
      this.barChart.ScaleMinY = -7f;
      this.barChart.ShadowContrast = 0.6f;
      this.barChart.Size = new System.Drawing.Size(464, 368);
      this.barChart.TabIndex = 3;
      this.barChart.Text = "barChart1";
      //
      // barChartItem1
      //
      this.barChartItem1.BorderStyle = BarBorderStyle.None;
      this.barChartItem1.Label = "";
      this.barChartItem1.Value = 4f;
      this.barChartItem1.ValueText = "";
      //
      // barChartItem2
      //
      this.barChartItem2.BorderStyle = BarBorderStyle.None;
      this.barChartItem2.Label = "";
      this.barChartItem2.Value = -6f;
      this.barChartItem2.ValueText = "";
      //
      // barChartItem3
      //
      this.barChartItem3.BorderStyle = BarBorderStyle.None;
      this.barChartItem3.Label = "";
      this.barChartItem3.Value = -3f;
      this.barChartItem3.ValueText = "";
      //
      // barChartItem4
      //
      this.barChartItem4.BorderStyle = BarBorderStyle.None;
      this.barChartItem4.Label = "";
      this.barChartItem4.Value = 6f;
      this.barChartItem4.ValueText = "";
      //
      // DataLoggingBarChart
      //
      this.Controls.Add(this.panelMain);
      this.Name = "DataLoggingBarChart";
      this.Size = new System.Drawing.Size(480, 384);
      this.panelMain.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    /// <summary>
    /// Handler signature for both public events, where programID is a tagged program or 0xffff.
    /// </summary>
    public delegate void BarChartEventHandler(object sender, ushort programID);
  }
}
