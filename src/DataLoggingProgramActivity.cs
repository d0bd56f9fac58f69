/*
 * Shows data-logging program usage as up to three stacked horizontal bar charts (automatic,
 * manual, wireless) inside a scrolling panel, with a picture panel above them and an optional
 * alerts row below. The control is built in two steps: the constructor creates the designer
 * controls, and Initialize must then be called with a DataLoggingHelper, because InitControls
 * reads all usage values, program IDs and alerts through it. Positions are computed by hand: each
 * chart's Top comes from the Bottom of the chart above it, and every width comes from
 * panelScroll.Width. LayoutAll therefore runs after initialization, on resize and when the image
 * is toggled, and expand events re-run the layout of the charts below. The Remove* properties add
 * or remove child controls and then re-run the affected layout.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.CustomResources;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix
{
    public class DataLoggingProgramActivity : UserControl
    {        
        /// <summary>
        /// Horizontal margin of each chart inside panelScroll. Width is panelScroll.Width - 2 * 20,
        /// so a 664 px panel gives 624 px charts placed at Left = 20.
        /// </summary>
        private const int spaceBarPanel = 20;

        private AppPlatform.Gui.ColumnControl columnControl4;
        private AppPlatform.Gui.ColumnControl columnControl6;
        private AppPlatform.Gui.TableControl tableControlMain;
        private AppPlatform.Gui.RowControl rowAlerts;
        private DataLoggingAlert dataLoggingAlert;
        private AppPlatform.Gui.RowControl rowBarChart;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxImage;
        private ZalleRo.AppPlatform.Gui.Label labelImage;
        private ZalleRo.AppPlatform.Gui.Panel panelScroll;
        private ZalleRo.AppPlatform.Gui.Panel panelImage;
        private ZalleRo.AppPlatform.Gui.HorizontalBarChart horizontalBarChartManual;
        private ZalleRo.AppPlatform.Gui.HorizontalBarChart horizontalBarChartAutomatic;
        private ZalleRo.AppPlatform.Gui.Label labelRight;
        private ZalleRo.AppPlatform.Gui.Label labelLeft;
        private ZalleRo.AppPlatform.Gui.HorizontalBarChart horizontalBarChartWireless;

        private System.ComponentModel.Container components;

        /// <summary>
        /// Set only by Initialize. Every Init* method reads usage data, program IDs and alerts
        /// through it.
        /// </summary>
        private DataLoggingHelper _dlHelper;
        /// <summary>
        /// Backing flags for the Remove* properties. They start false, which matches their
        /// DefaultValue attributes, so every section is shown until a setter changes it.
        /// </summary>
        private bool _removeAlertPanel = false;
        private bool _removeManualPrograms = false;
        private bool _removeWirelessPrograms = false;
        private bool _removeImage = false;

        public DataLoggingProgramActivity()
        {
            InitializeComponent();
        }

        public void Initialize(DataLoggingHelper dlHelper)
        {
            _dlHelper = dlHelper;
            InitControls();
        }

        [DefaultValue(false)]
        public bool RemoveAlertPanel
        {
            get
            {
                return _removeAlertPanel;
            }
            set
            {
                // The setter acts only on a real change, so assigning the same value twice never
                // adds or removes rowAlerts twice.
                if (_removeAlertPanel != value)
                {
                    _removeAlertPanel = value;

                    if (_removeAlertPanel)
                    {
                        if (tableControlMain.Contains(rowAlerts))
                        {
                            tableControlMain.Controls.Remove(rowAlerts);
                        }
                    }
                    else
                    {
                        if (!tableControlMain.Contains(rowAlerts))
                        {
                            tableControlMain.Controls.Add(rowAlerts);
                        }
                    }

                    this.Invalidate();
                }
            }
        }

        [DefaultValue(false)]
        public bool RemoveManualPrograms
        {
            get
            {
                return _removeManualPrograms;
            }
            set
            {
                // The flag is stored before LayoutBarChartWireless runs, because that method reads
                // _removeManualPrograms to choose which chart the wireless chart sits beneath.
                if (_removeManualPrograms != value)
                {
                    _removeManualPrograms = value;

                    if (_removeManualPrograms)
                    {
                        if (panelScroll.Controls.Contains(horizontalBarChartManual))
                        {
                            panelScroll.Controls.Remove(horizontalBarChartManual);
                        }
                    }
                    else
                    {
                        if (!panelScroll.Controls.Contains(horizontalBarChartManual))
                        {
                            panelScroll.Controls.Add(horizontalBarChartManual);

                            //Init still needed since the control doesn't get initialized when added outside.
                            LayoutBarChartManual();
                        }
                    }
                    // Runs on both add and remove so that the wireless chart moves up under the
                    // automatic chart or back down under the manual chart.
                    LayoutBarChartWireless();
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(false)]
        public bool RemoveWirelessPrograms
        {
            get
            {
                return _removeWirelessPrograms;
            }
            set
            {
                // Nothing is laid out below the wireless chart, so only the wireless chart itself
                // needs repositioning when it is added back.
                if (_removeWirelessPrograms != value)
                {
                    _removeWirelessPrograms = value;

                    if (_removeWirelessPrograms)
                    {
                        if (panelScroll.Controls.Contains(horizontalBarChartWireless))
                        {
                            panelScroll.Controls.Remove(horizontalBarChartWireless);
                        }
                    }
                    else
                    {
                        if (!panelScroll.Controls.Contains(horizontalBarChartWireless))
                        {
                            panelScroll.Controls.Add(horizontalBarChartWireless);

                            //Init still needed since the control doesn't get initialized when added outside.
                            LayoutBarChartWireless();
                        }
                    }
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(false)]
        public bool RemoveImage
        {
            get
            {
                return _removeImage;
            }
            set
            {
                // LayoutAll is needed here because LayoutSideLabel moves panelScroll to the top
                // when the image is gone, and LayoutBarChartAutomatic turns highlighting off
                // without an image.
                if (_removeImage != value)
                {
                    _removeImage = value;
                    if (_removeImage)
                    {
                        if (columnControl4.Controls.Contains(panelImage))
                        {
                            columnControl4.Controls.Remove(panelImage);
                        }
                    }
                    else
                    {
                        if (!columnControl4.Controls.Contains(panelImage))
                        {
                            columnControl4.Controls.Add(panelImage);
                        }
                    }
                    LayoutAll();
                    this.Invalidate();
                }
            }
        }

        #region Private Method

        /// <summary>
        /// Order matters. InitWirelessPrograms may set RemoveWirelessPrograms, and the Init methods
        /// collapse every chart, so LayoutAll runs last and positions the charts using their final
        /// heights and membership.
        /// </summary>
        private void InitControls()
        {
            InitAutomaticPrograms();
            InitManualPrograms();
            InitWirelessPrograms();
            InitSideLabel();
            SetDefaultImage();
            InitAlert();
            LayoutAll();
        }

        private void InitAutomaticPrograms()
        {
            // The chart starts collapsed and its bars are cleared, so calling Initialize again
            // rebuilds the bar list instead of appending to it.
            horizontalBarChartAutomatic.Expanded = false;
            horizontalBarChartAutomatic.Bars.Clear();
            horizontalBarChartAutomatic.MainBar.Text = GuiOption.StringAutoPilot;
            // The expand button is shown only when per-program bars are possible, meaning the
            // AutoPilot summary option is off.
            LayoutBarChart(horizontalBarChartAutomatic, !GuiOption.AutomaticProgramActivitySummaryEnabled);

            horizontalBarChartAutomatic.MouseLegendHover += new HorizontalBarChart.HorizontalBarChartEventHandler(horizontalBarChartAutomatic_MouseLegendHover);
                                                                                         
            // Left-side data goes into ValueRight and right-side data into ValueLeft. This matches
            // LayoutSideLabel, which places the "L" label to the right of the image. A side is
            // filled only when it has a current fitting and logging data; otherwise that value
            // keeps whatever it held before.
            if (FittingTools.GetCurrentFitting(Side.Left) != null && _dlHelper.HasLoggingData(Side.Left))
            {
                horizontalBarChartAutomatic.MainBar.ValueRight = GetFormattedFloatValue(_dlHelper.DLProvider(Side.Left).PercentageUsageAutomaticMode);
            }
            
            if (FittingTools.GetCurrentFitting(Side.Right) != null && _dlHelper.HasLoggingData(Side.Right))
            {
                horizontalBarChartAutomatic.MainBar.ValueLeft = GetFormattedFloatValue(_dlHelper.DLProvider(Side.Right).PercentageUsageAutomaticMode);
            }

            // Per-program bars are added only with more than one automatic program. With exactly
            // one (AutoPilot alone), the else branch disables the button.
            if (!GuiOption.AutomaticProgramActivitySummaryEnabled && _dlHelper.DLProvider(Side.Both).AutomaticProgramIDs.Length > 1)
            {
                // The handler is attached only when sub-bars exist, since only then can expanding
                // change the chart's height and push the charts below it.
                horizontalBarChartAutomatic.ExpandedChanged += new EventHandler(horizontalBarChartAutomatic_ExpandedChanged);

                foreach (ushort programId in _dlHelper.DLProvider(Side.Both).AutomaticProgramIDs)
                {
                    HorizontalBarItem horizontalBarItem = CreateHorizontalBarItem(programId, true);

                    if (FittingTools.GetCurrentFitting(Side.Left) != null && _dlHelper.HasLoggingData(Side.Left))
                    {
                        horizontalBarItem.ValueRight = GetFormattedFloatValue(_dlHelper.DLProvider(Side.Left).GetPercentageProgramUsageAutomaticMode(programId));
                    }
            
                    if (FittingTools.GetCurrentFitting(Side.Right) != null && _dlHelper.HasLoggingData(Side.Right))
                    {
                        horizontalBarItem.ValueLeft = GetFormattedFloatValue(_dlHelper.DLProvider(Side.Right).GetPercentageProgramUsageAutomaticMode(programId));
                    }

                    horizontalBarChartAutomatic.Bars.Add(horizontalBarItem);
                }

             }
            else
            {
                // Disable chart if there are no other automatic programs than AutoPilot.
                 if (!GuiOption.AutomaticProgramActivitySummaryEnabled)
                 {
                     horizontalBarChartAutomatic.ControlButton.Enabled = false;
                 }
                 else
                 {
                     // In summary mode the main bar carries the AutoPilot indicator as a boxed
                     // ushort. The hover handler unboxes it, and SetImageProgram then takes its
                     // AutoPilot branch.
                     horizontalBarChartAutomatic.MainBar.Tag = (ushort)MiscConstants.DATALOGGING_AUTOPILOT_INDICATOR;
                 }
            }
        }

        private void InitManualPrograms()
        {
            horizontalBarChartManual.Expanded = false;
            horizontalBarChartManual.Bars.Clear();
            horizontalBarChartManual.MainBar.Text = GuiStrings.GetString("Text.ManualPrograms");
            // The manual chart always shows its expand button. It is enabled only when at least
            // one manual program exists (threshold > 0, not the automatic chart's > 1).
            LayoutBarChart(horizontalBarChartManual, true);

            horizontalBarChartManual.MouseLegendHover += new HorizontalBarChart.HorizontalBarChartEventHandler(horizontalBarChartManual_MouseLegendHover);

            if (FittingTools.GetCurrentFitting(Side.Left) != null && _dlHelper.HasLoggingData(Side.Left))
            {
                horizontalBarChartManual.MainBar.ValueRight = GetFormattedFloatValue(_dlHelper.DLProvider(Side.Left).PercentageUsageManualMode);
            }
            
            if (FittingTools.GetCurrentFitting(Side.Right) != null && _dlHelper.HasLoggingData(Side.Right))
            {
                horizontalBarChartManual.MainBar.ValueLeft = GetFormattedFloatValue(_dlHelper.DLProvider(Side.Right).PercentageUsageManualMode);
            }

            if (_dlHelper.DLProvider(Side.Both).ManualProgramIDs.Length > 0)
            {
                horizontalBarChartManual.ExpandedChanged += new EventHandler(horizontalBarChartManual_ExpandedChanged);

                foreach (ushort programId in _dlHelper.DLProvider(Side.Both).ManualProgramIDs)
                {
                    HorizontalBarItem horizontalBarItem = CreateHorizontalBarItem(programId, false);

                    if (FittingTools.GetCurrentFitting(Side.Left) != null && _dlHelper.HasLoggingData(Side.Left))
                    {
                        horizontalBarItem.ValueRight = GetFormattedFloatValue(_dlHelper.DLProvider(Side.Left).GetPercentageProgramUsageManualMode(programId));
                    }

                    if (FittingTools.GetCurrentFitting(Side.Right) != null && _dlHelper.HasLoggingData(Side.Right))
                    {
                        horizontalBarItem.ValueLeft = GetFormattedFloatValue(_dlHelper.DLProvider(Side.Right).GetPercentageProgramUsageManualMode(programId));
                    }

                    horizontalBarChartManual.Bars.Add(horizontalBarItem);
                }
            }
            else
            {
                horizontalBarChartManual.ControlButton.Enabled = false;
            }
        }

        private void InitWirelessPrograms()
        {
            // The wireless chart is dropped when logging does not support wireless programs or
            // when the current fitting lacks an IWirelessA feature. Setting the property removes
            // it from panelScroll and re-runs the wireless layout.
            if (!_dlHelper.DLProvider(Side.Both).IsWirelessProgramsLoggingSupported || !(FittingUtils.CurrentFitting.GetFeature(typeof(IWirelessA)) is IWirelessA))
            {
                RemoveWirelessPrograms = true;
            }
            else
            {
                horizontalBarChartWireless.Expanded = false;
                horizontalBarChartWireless.Bars.Clear();
                horizontalBarChartWireless.MainBar.Text = GuiStrings.GetString("Text.WirelessPrograms");
                // No per-program bars are created and no ExpandedChanged handler is attached, so
                // this chart shows only its main bar with side totals.
                LayoutBarChart(horizontalBarChartWireless, false);

                horizontalBarChartWireless.MouseLegendHover += new HorizontalBarChart.HorizontalBarChartEventHandler(horizontalBarChartWireless_MouseLegendHover);

                if (FittingTools.GetCurrentFitting(Side.Left) != null && _dlHelper.HasLoggingData(Side.Left))
                {
                    horizontalBarChartWireless.MainBar.ValueRight = GetFormattedFloatValue(_dlHelper.DLProvider(Side.Left).PercentageUsageWirelessMode);
                }

                if (FittingTools.GetCurrentFitting(Side.Right) != null && _dlHelper.HasLoggingData(Side.Right))
                {
                    horizontalBarChartWireless.MainBar.ValueLeft = GetFormattedFloatValue(_dlHelper.DLProvider(Side.Right).PercentageUsageWirelessMode);
                }

                horizontalBarChartWireless.ControlButton.Enabled = HasWirelessPrograms;
            }
        }

        private bool HasWirelessPrograms
        {
            get
            {
                // True when the combined fitting reports at least one program ID in the Wireless
                // category.
                return FittingTools.GetCurrentFitting(Side.Both).GetProgramIDs(ProgramCategory.Wireless).Length > 0;
            }
        }

        /// <summary>
        /// Builds one legend row for a program. Tag holds the ID as a boxed ushort, and the hover
        /// handlers cast it straight back with (ushort). The program node is used without a null
        /// check, so programId must exist in the current fitting.
        /// </summary>
        private HorizontalBarItem CreateHorizontalBarItem(ushort programId, bool isAutomatic)
        {
            HorizontalBarItem horizontalBarItem = new HorizontalBarItem();
            IProgramNode programNode = FittingTools.GetCurrentFitting(Side.Both).GetProgramNode(programId);

            horizontalBarItem.Text = DataLoggingTools.GetProgramString(programNode, isAutomatic);

            horizontalBarItem.ToolTipText = GuiStrings.GetProgramItemString(programNode.ProgramItem, DictionaryOwner.StringResourcesFitting);
            horizontalBarItem.Tag = programId;

            return horizontalBarItem;
        }        

        private void InitSideLabel()
        {
            labelLeft.Text = GuiStrings.GetString("SideLabel.L");
            labelRight.Text = GuiStrings.GetString("SideLabel.R");
        }

        private void InitAlert()
        {
            // The alert row is kept only when alerts are enabled, the panel has not been removed
            // and at least one alert was raised. In every other case rowAlerts is taken out of the
            // table.
            if (GuiOption.HasDataLoggingAlerts && !_removeAlertPanel)
            {
                AppPlatform.DataLoggingManager.IDataLoggingAlert alert = null;
                ArrayList dataLoggingAlerts = new ArrayList();

                alert = _dlHelper.DLAlertProvider.GetAlert(typeof(AppPlatform.DataLoggingManager.ILowUsageManualProgram), true);
                // An alert counts only if it was raised on some side. The two types are checked in
                // a fixed order, so a low-usage alert always precedes a delta-usage alert in the
                // list.
                if (alert != null && alert.SideRaised != Side.NotSet)
                {
                    dataLoggingAlerts.Add(alert);
                }
                alert = _dlHelper.DLAlertProvider.GetAlert(typeof(AppPlatform.DataLoggingManager.IDeltaUsageManualProgramOver3Sessions), true);
                if (alert != null && alert.SideRaised != Side.NotSet)
                {
                    dataLoggingAlerts.Add(alert);
                }
                
                if (dataLoggingAlerts.Count > 0)
                {
                    dataLoggingAlert.RecommendationFirstAlertVisible = true;
                    dataLoggingAlert.LinkButtonVisible = false;
                    dataLoggingAlert.Initialize(dataLoggingAlerts);
                }
                else
                {
                    if (tableControlMain.Contains(rowAlerts))
                    {
                        tableControlMain.Controls.Remove(rowAlerts);
                    }
                }
            }
            else
            {
                if (tableControlMain.Contains(rowAlerts))
                {
                    tableControlMain.Controls.Remove(rowAlerts);
                }
            }
        }

        /// <summary>
        /// Generic data-logging picture and caption. It is used at start-up, as the fallback for
        /// unknown program IDs and whenever the mouse leaves a chart legend.
        /// </summary>
        private void SetDefaultImage()
        {
            groupBoxImage.BackgroundImage = GuiTools.GetImage("Images200.picto_datalog.png");
            labelImage.Text = GuiStrings.GetString("Caption.DataLogging");
        }

        private void SetImageProgram(ushort programID, bool isAutomatic)
        {
            IProgramNode programNode = FittingUtils.CurrentFitting.GetProgramNode(programID);

            // Program nodes are checked first, so the AutoPilot indicator is matched only when no
            // program node exists for that ID.
            if (programNode != null)
            {
                labelImage.Text = GuiStrings.GetString(programNode.ProgramItem);

                string pictureId = null;
                groupBoxImage.BackgroundImage = GuiImages.GetProgramItemPicture(programNode.ProgramItem, DictionaryOwner.StringResourcesFitting, ref pictureId);
            }
            // AutoPilot summary
            else if (programID == MiscConstants.DATALOGGING_AUTOPILOT_INDICATOR)
            {
                labelImage.Text = GuiOption.StringAutoPilot;
                // The AutoPilot picture changes only for these two device families. Otherwise just
                // the caption changes and the previous picture stays.
                if (GuiOption.IsBangkokLike || GuiOption.IsMicroPower_III)
                {
                    groupBoxImage.BackgroundImage = GuiTools.GetImage("DataLogging.SoundManager.png");
                }
            }
            else
            {
                SetDefaultImage();
            }
        }

        /// <summary>
        /// Rounds to a whole percent with Math.Round's default to-even rule, so 42.6 gives 43, 2.5
        /// gives 2 and 3.5 gives 4.
        /// </summary>
        private float GetFormattedFloatValue(double val)
        {
            float formattedVal = (float)Math.Round(val, 0);

            // Zero or negative results become 0.01, so 0.4 gives 0 and then 0.01, and -3 gives
            // 0.01. double.MaxValue is tested on the raw value because casting it to float would
            // give infinity.
            if (formattedVal <= 0 || val == double.MaxValue)
            {
                formattedVal = 0.01f;
            }

            return formattedVal;
        }

        /// <summary>
        /// Applies the shared look: expand button and separation line on or off, then colours for
        /// normal or wizard mode, bar heights and the legend-leave handler. Each call attaches
        /// another MouseLegendLeave handler.
        /// </summary>
        private void LayoutBarChart(HorizontalBarChart barChart, bool showControlButton)
        {
            if (showControlButton)
            {
                barChart.ShowControlButton = true;
                barChart.ControlButton.ImageAlign = ContentAlignment.MiddleRight;
                barChart.ControlButton.ImageAndTextAlignmentCombined = false;
                UpdateControlButtonImage(barChart);
                barChart.SeparationLine = SeparationLinePosition.ControlButtonSeparation;
            }
            else
            {
                barChart.ShowControlButton = false;
                barChart.SeparationLine = SeparationLinePosition.None;
            }

            if (!CommonData.IsWizard)
            {
                barChart.LeftPanelBackColor = System.Drawing.Color.WhiteSmoke;
                barChart.RightPanelBackColor = System.Drawing.Color.WhiteSmoke;
                barChart.LeftPanelBorderColor = barChart.LeftPanelBackColor;
                barChart.RightPanelBorderColor = barChart.RightPanelBackColor;
            }
            else
            {
                // In wizard mode the left panel border takes the right side's colour and the right
                // panel border the left side's colour, which follows the mirrored value mapping
                // used in the Init methods.
                barChart.LeftPanelBackColor = GuiTheme.Wizard.GetColor(ThemeColors.Theme2);
                barChart.RightPanelBackColor = barChart.LeftPanelBackColor;
                barChart.LeftPanelBorderColor = SideColor.Get(Side.Right);
                barChart.RightPanelBorderColor = SideColor.Get(Side.Left);
            }

            barChart.CenterPanelBackColor = Color.Silver;
            barChart.CenterPanelBorderColor = Color.DimGray;
            barChart.MainBarGapHeight = 8;
            barChart.BarItemHeight = 30;
            barChart.MouseLegendLeave += new HorizontalBarChart.HorizontalBarChartEventHandler(barChart_MouseLegendLeave);
        }

        private void LayoutBarChartManual()
        {
            // Sits 8 px below the automatic chart. With the automatic chart at Top 0 and height
            // 50, the manual chart starts at 58.
            horizontalBarChartManual.Top = horizontalBarChartAutomatic.Bottom + 8;
            horizontalBarChartManual.Width = panelScroll.Width - 2 * spaceBarPanel;
            horizontalBarChartManual.Left = spaceBarPanel;
        }

        private void LayoutBarChartAutomatic()
        {
            // The automatic chart's Top is never set here, so it stays at its designer position at
            // the top of panelScroll.
            horizontalBarChartAutomatic.Width = panelScroll.Width - 2 * spaceBarPanel;
            horizontalBarChartAutomatic.Left = spaceBarPanel;
            // Legend highlighting is tied to the picture panel being present, since hovering is
            // what updates that picture.
            horizontalBarChartAutomatic.HighlightEnabled = !RemoveImage;
        }

        private void LayoutBarChartWireless()
        {
            // Anchors to the automatic chart when the manual chart is removed. Example: manual
            // Bottom 106 gives wireless Top 114.
            int beneath = (_removeManualPrograms == true) ? horizontalBarChartAutomatic.Bottom : horizontalBarChartManual.Bottom;

            horizontalBarChartWireless.Top = beneath + 8;
            horizontalBarChartWireless.Width = panelScroll.Width - 2 * spaceBarPanel;
            horizontalBarChartWireless.Left = spaceBarPanel;
        }

        private void LayoutSideLabel()
        {
            // Without the image, panelScroll takes the column's whole height from the top, and the
            // side labels are hidden because they are positioned relative to the image.
            if (RemoveImage)
            {
                labelLeft.Visible = false;
                labelRight.Visible = false;
                panelScroll.Top = 0;
                panelScroll.Height = columnControl4.Bottom;
            }
            else
            {
                labelLeft.Visible = true;
                labelRight.Visible = true;
                // Example with designer sizes: image Bottom 112 gives scroll Top 120 and Height
                // 426 - 120 = 306.
                panelScroll.Top = panelImage.Bottom + 8;
                panelScroll.Height = columnControl4.Bottom - panelScroll.Top;
                // Both labels are bottom-aligned with the image, 112 - 25 = 87. "L" sits
                // PanelGapWidth to the right of the image's right edge (432), and "R" sits the
                // same gap plus its 30 px width to the left of the image's left edge (232).
                labelLeft.Location = new Point(panelImage.Right + horizontalBarChartAutomatic.PanelGapWidth, panelImage.Bottom - labelRight.Height);
                labelRight.Location = new Point(panelImage.Left - horizontalBarChartAutomatic.PanelGapWidth - labelRight.Width, panelImage.Bottom - labelRight.Height);
            }
        }

        private void UpdateControlButtonImage(HorizontalBarChart barChart)
        {
            // Shows a minus icon while expanded and a plus icon while collapsed. It is called when
            // a chart is set up and again after each expand toggle.
            barChart.ControlButton.Image = GuiTools.GetImage("ImagesMisc." + (barChart.Expanded ? "var_minus.png" : "var_plus.png"));
        }

        /// <summary>
        /// Order follows the dependencies: manual reads the automatic chart's Bottom, wireless
        /// reads the manual or automatic Bottom, and the side labels come last.
        /// </summary>
        private void LayoutAll()
        {
            LayoutBarChartAutomatic();
            LayoutBarChartManual();
            LayoutBarChartWireless();
            LayoutSideLabel();
        }

        #endregion

        #region Control Event

        /// <summary>
        /// Attached to all three charts by LayoutBarChart, so leaving any legend restores the
        /// generic picture.
        /// </summary>
        private void barChart_MouseLegendLeave(object sender, HorizontalBarChart.HorizontalBarChartEventArgs e)
        {
            SetDefaultImage();
        }

        /// <summary>
        /// Expanding or collapsing the automatic chart changes its Bottom, so the manual and
        /// wireless charts are moved to follow it.
        /// </summary>
        private void horizontalBarChartAutomatic_ExpandedChanged(object sender, EventArgs e)
        {
            LayoutBarChartManual();
            LayoutBarChartWireless();

            UpdateControlButtonImage(horizontalBarChartAutomatic);
        }

        private void horizontalBarChartManual_ExpandedChanged(object sender, EventArgs e)
        {
            // Manual's own Top depends only on the automatic chart, but re-running it keeps the
            // wireless chart anchored to the manual chart's new Bottom.
            LayoutBarChartManual();
            LayoutBarChartWireless();

            UpdateControlButtonImage(horizontalBarChartManual);
        }

        private void horizontalBarChartAutomatic_MouseLegendHover(object sender, HorizontalBarChart.HorizontalBarChartEventArgs e)
        {
            // Bars without a tag are ignored, so hovering over them leaves the current picture in
            // place.
            if (e.HorizontalBarItem.Tag != null)
            {
                SetImageProgram((ushort)e.HorizontalBarItem.Tag, true);
            }
        }

        private void horizontalBarChartManual_MouseLegendHover(object sender, HorizontalBarChart.HorizontalBarChartEventArgs e)
        {
            if (e.HorizontalBarItem.Tag != null)
            {
                SetImageProgram((ushort)e.HorizontalBarItem.Tag, false);
            }
        }

        private void horizontalBarChartWireless_MouseLegendHover(object sender, HorizontalBarChart.HorizontalBarChartEventArgs e)
        {
             // Every hover on the wireless chart shows the same wireless picture, whichever bar is
             // under the mouse.
             groupBoxImage.BackgroundImage = GuiTools.GetImage("DataLogging.Prog_Wireless.png");
             labelImage.Text = GuiStrings.GetString("Text.WirelessPrograms");
        }

        #endregion

        #region Dispose

        protected override void OnResize(EventArgs e)
        {
            // The base handler runs first, and LayoutAll then rebuilds the hand-computed positions
            // and widths from the new sizes of panelScroll and columnControl4.
            base.OnResize(e);
            LayoutAll();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer setup. The Expanded = true flags and chart positions set here are overwritten
        /// by the Init methods and LayoutAll once Initialize runs. rowAlerts is given a fixed
        /// height of 150 px.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableControlMain = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowBarChart = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl4 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.labelLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.labelRight = new ZalleRo.AppPlatform.Gui.Label();
            this.panelImage = new ZalleRo.AppPlatform.Gui.Panel();
            this.labelImage = new ZalleRo.AppPlatform.Gui.Label();
            this.groupBoxImage = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.panelScroll = new ZalleRo.AppPlatform.Gui.Panel();
            this.horizontalBarChartManual = new ZalleRo.AppPlatform.Gui.HorizontalBarChart();
            this.horizontalBarChartAutomatic = new ZalleRo.AppPlatform.Gui.HorizontalBarChart();
            this.rowAlerts = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl6 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.horizontalBarChartWireless = new ZalleRo.AppPlatform.Gui.HorizontalBarChart();
            this.dataLoggingAlert = new ZalleRo.FittingApp.Fentanix.DataLoggingAlert();
            this.tableControlMain.SuspendLayout();
            this.rowBarChart.SuspendLayout();
            this.columnControl4.SuspendLayout();
            this.panelImage.SuspendLayout();
            this.panelScroll.SuspendLayout();
            this.rowAlerts.SuspendLayout();
            this.columnControl6.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableControlMain
            // 
            this.tableControlMain.Controls.Add(this.rowBarChart);
            this.tableControlMain.Controls.Add(this.rowAlerts);
            this.tableControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableControlMain.Location = new System.Drawing.Point(0, 0);
            this.tableControlMain.Name = "tableControlMain";
            this.tableControlMain.Rows.AddRange(new ZalleRo.AppPlatform.Gui.RowControl[] {
            this.rowBarChart,
            this.rowAlerts});
            this.tableControlMain.Size = new System.Drawing.Size(664, 576);
            this.tableControlMain.TabIndex = 5;
            // 
            // rowBarChart
            // 
            this.rowBarChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rowBarChart.Columns.AddRange(new ZalleRo.AppPlatform.Gui.ColumnControl[] {
            this.columnControl4});
            this.rowBarChart.Controls.Add(this.columnControl4);
            this.rowBarChart.Location = new System.Drawing.Point(0, 0);
            this.rowBarChart.Name = "rowBarChart";
            this.rowBarChart.Size = new System.Drawing.Size(664, 426);
            this.rowBarChart.TabIndex = 0;
            // 
            // columnControl4
            // 
            this.columnControl4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.columnControl4.Controls.Add(this.labelLeft);
            this.columnControl4.Controls.Add(this.labelRight);
            this.columnControl4.Controls.Add(this.panelImage);
            this.columnControl4.Controls.Add(this.panelScroll);
            this.columnControl4.Location = new System.Drawing.Point(0, 0);
            this.columnControl4.Name = "columnControl4";
            this.columnControl4.Size = new System.Drawing.Size(664, 426);
            this.columnControl4.TabIndex = 0;
            // 
            // labelLeft
            // 
            this.labelLeft.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelLeft.FontSize = ZalleRo.AppPlatform.Gui.FontSize.FontStyle1;
            this.labelLeft.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelLeft.ForeColor = System.Drawing.Color.Blue;
            this.labelLeft.Location = new System.Drawing.Point(442, 86);
            this.labelLeft.Name = "labelLeft";
            this.labelLeft.Size = new System.Drawing.Size(30, 25);
            this.labelLeft.TabIndex = 4;
            this.labelLeft.Text = "L";
            this.labelLeft.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRight
            // 
            this.labelRight.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelRight.FontSize = ZalleRo.AppPlatform.Gui.FontSize.FontStyle1;
            this.labelRight.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelRight.ForeColor = System.Drawing.Color.Red;
            this.labelRight.Location = new System.Drawing.Point(192, 85);
            this.labelRight.Name = "labelRight";
            this.labelRight.Size = new System.Drawing.Size(30, 25);
            this.labelRight.TabIndex = 4;
            this.labelRight.Text = "R";
            this.labelRight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelImage
            // 
            this.panelImage.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelImage.BackColor = System.Drawing.Color.White;
            this.panelImage.Controls.Add(this.labelImage);
            this.panelImage.Controls.Add(this.groupBoxImage);
            this.panelImage.Location = new System.Drawing.Point(232, 0);
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = new System.Drawing.Size(200, 112);
            this.panelImage.TabIndex = 3;
            // 
            // labelImage
            // 
            this.labelImage.Location = new System.Drawing.Point(8, 1);
            this.labelImage.Name = "labelImage";
            this.labelImage.Size = new System.Drawing.Size(184, 28);
            this.labelImage.TabIndex = 0;
            this.labelImage.Text = "label";
            this.labelImage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBoxImage
            // 
            this.groupBoxImage.BorderColor = System.Drawing.Color.White;
            this.groupBoxImage.BorderSize = 0;
            this.groupBoxImage.Location = new System.Drawing.Point(3, 32);
            this.groupBoxImage.Name = "groupBoxImage";
            this.groupBoxImage.Size = new System.Drawing.Size(194, 77);
            this.groupBoxImage.TabIndex = 0;
            this.groupBoxImage.TabStop = false;
            // 
            // panelScroll
            // 
            this.panelScroll.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelScroll.AutoScroll = true;
            this.panelScroll.Controls.Add(this.horizontalBarChartWireless);
            this.panelScroll.Controls.Add(this.horizontalBarChartManual);
            this.panelScroll.Controls.Add(this.horizontalBarChartAutomatic);
            this.panelScroll.Location = new System.Drawing.Point(0, 120);
            this.panelScroll.Name = "panelScroll";
            this.panelScroll.Size = new System.Drawing.Size(664, 306);
            this.panelScroll.TabIndex = 2;
            // 
            // horizontalBarChartManual
            // 
            this.horizontalBarChartManual.Expanded = true;
            this.horizontalBarChartManual.Location = new System.Drawing.Point(16, 56);
            this.horizontalBarChartManual.MainBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalBarChartManual.MainBar.Location = new System.Drawing.Point(0, 0);
            this.horizontalBarChartManual.MainBar.Name = "";
            this.horizontalBarChartManual.MainBar.TabIndex = 0;
            this.horizontalBarChartManual.MainBar.Text = "mainBar";
            this.horizontalBarChartManual.Name = "horizontalBarChartManual";
            this.horizontalBarChartManual.Size = new System.Drawing.Size(632, 48);
            this.horizontalBarChartManual.TabIndex = 1;
            this.horizontalBarChartManual.Text = "horizontalBarChart1";
            // 
            // horizontalBarChartAutomatic
            // 
            this.horizontalBarChartAutomatic.Expanded = true;
            this.horizontalBarChartAutomatic.Location = new System.Drawing.Point(16, 0);
            this.horizontalBarChartAutomatic.MainBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalBarChartAutomatic.MainBar.Location = new System.Drawing.Point(0, 0);
            this.horizontalBarChartAutomatic.MainBar.Name = "";
            this.horizontalBarChartAutomatic.MainBar.TabIndex = 0;
            this.horizontalBarChartAutomatic.MainBar.Text = "mainBar ";
            this.horizontalBarChartAutomatic.Name = "horizontalBarChartAutomatic";
            this.horizontalBarChartAutomatic.Size = new System.Drawing.Size(632, 50);
            this.horizontalBarChartAutomatic.TabIndex = 1;
            this.horizontalBarChartAutomatic.Text = "horizontalBarChart1";
            // 
            // rowAlerts
            // 
            this.rowAlerts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rowAlerts.Columns.AddRange(new ZalleRo.AppPlatform.Gui.ColumnControl[] {
            this.columnControl6});
            this.rowAlerts.Controls.Add(this.columnControl6);
            this.rowAlerts.HeightPixel = 150;
            this.rowAlerts.HeightTypeInt = 2;
            this.rowAlerts.Location = new System.Drawing.Point(0, 426);
            this.rowAlerts.Name = "rowAlerts";
            this.rowAlerts.Size = new System.Drawing.Size(664, 150);
            this.rowAlerts.TabIndex = 2;
            // 
            // columnControl6
            // 
            this.columnControl6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.columnControl6.Controls.Add(this.dataLoggingAlert);
            this.columnControl6.Location = new System.Drawing.Point(0, 0);
            this.columnControl6.Name = "columnControl6";
            this.columnControl6.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.columnControl6.Size = new System.Drawing.Size(664, 150);
            this.columnControl6.TabIndex = 0;
            // 
            // horizontalBarChartWireless
            // 
            this.horizontalBarChartWireless.Expanded = true;
            this.horizontalBarChartWireless.Location = new System.Drawing.Point(16, 112);
            this.horizontalBarChartWireless.MainBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalBarChartWireless.MainBar.Location = new System.Drawing.Point(0, 0);
            this.horizontalBarChartWireless.MainBar.Name = "";
            this.horizontalBarChartWireless.MainBar.TabIndex = 0;
            this.horizontalBarChartWireless.MainBar.Text = "mainBar";
            this.horizontalBarChartWireless.Name = "horizontalBarChartWireless";
            this.horizontalBarChartWireless.Size = new System.Drawing.Size(632, 48);
            this.horizontalBarChartWireless.TabIndex = 2;
            this.horizontalBarChartWireless.Text = "horizontalBarChart1";
            // 
            // dataLoggingAlert
            // 
            this.dataLoggingAlert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataLoggingAlert.LinkedDataLoggingAlerts = null;
            this.dataLoggingAlert.Location = new System.Drawing.Point(0, 10);
            this.dataLoggingAlert.Name = "dataLoggingAlert";
            this.dataLoggingAlert.RecommendationFirstAlertVisible = true;
            this.dataLoggingAlert.Size = new System.Drawing.Size(664, 140);
            this.dataLoggingAlert.TabIndex = 1;
            this.Controls.Add(this.tableControlMain);
            this.Name = "DataLoggingProgramActivity";
            this.Size = new System.Drawing.Size(664, 576);
            this.tableControlMain.ResumeLayout(false);
            this.rowBarChart.ResumeLayout(false);
            this.columnControl4.ResumeLayout(false);
            this.panelImage.ResumeLayout(false);
            this.panelScroll.ResumeLayout(false);
            this.rowAlerts.ResumeLayout(false);
            this.columnControl6.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
