/*
 * Shows logged usage percentages of three sound-cleaning features for both sides as horizontal bar
 * charts stacked under an image panel, whose picture and caption change while the mouse is over a
 * chart legend or the noise-canceler expand button. After construction the caller must call
 * Initialize with a DataLoggingHelper. Initialize fills the bars from each side's logging
 * provider, wires the legend events and shows the default picture. The charts are restacked
 * whenever the noise-canceler chart expands or collapses, and the side labels are repositioned on
 * every resize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.HIManager;

using Panel = ZalleRo.AppPlatform.Gui.Panel;
using Label = ZalleRo.AppPlatform.Gui.Label;
using GroupBox = ZalleRo.AppPlatform.Gui.GroupBox;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Sound cleaning summary control.
	/// </summary>
	
	public class DataLoggingSoundCleaningActivity : UserControl
	{
        #region controls
        
        private Panel       panelImage;
        private Label       labelImage;
        private GroupBox    groupBoxImage;
        private HorizontalBarChart      horizontalBarChartWindNoise;
        private HorizontalBarChart      horizontalBarChartEchoBlock;
        private HorizontalBarChart      horizontalBarChartNoiseCanceler;
        private HorizontalBarItem       horizontalBarItemLight;
        private HorizontalBarItem       horizontalBarItemMedium;
        private HorizontalBarItem       horizontalBarItemStrong;
        private Label                   labelLeft;
        private Label                   labelRight;
        
        #endregion controls

        private const string _valueFormat = "F0";
        private System.ComponentModel.Container components;

        private DataLoggingHelper _dlHelper;

        /// <summary>
        /// Array order sets the top-to-bottom stacking in LayoutControls and the order in which
        /// legend handlers are attached.
        /// </summary>
        private HorizontalBarChart[] _horizontalBarCharts;			

		#region constructor

		public DataLoggingSoundCleaningActivity()
		{
			InitializeComponent();

            // group all HorizontalBarChart object in an array
            _horizontalBarCharts = new HorizontalBarChart[] { 
                horizontalBarChartNoiseCanceler, 
                horizontalBarChartEchoBlock, 
                horizontalBarChartWindNoise };

            // Each Tag becomes part of an image resource name, "DataLogging." + Tag + ".png", in
            // the hover handlers, so the hover handlers need every chart's Tag set here.
            horizontalBarChartNoiseCanceler.Tag = "HighResolutionNoiseCanceler";
            horizontalBarChartEchoBlock.Tag = "EchoBlock";
            horizontalBarChartWindNoise.Tag = "WindNoiseSuppressor";            
		}

		#endregion constructor

		#region initialization

        /// <summary>
        /// Must run once before the control is shown, because InitControls reads bar values through
        /// the helper stored here.
        /// </summary>
        public void Initialize(DataLoggingHelper dlHelper)
        {
            _dlHelper = dlHelper;

            InitControls();
            RegisterMouseLegendEvents();
            SetDefaultImage();
        }

        private void InitControls()
        {
            // Starts collapsed, so only the main noise-canceler bar shows until the control button
            // is used. ExpandedChanged then restacks the charts.
            horizontalBarChartNoiseCanceler.Expanded = false;
            horizontalBarChartNoiseCanceler.MainBar.Text = GuiStrings.GetString(GuiOption.StringNoiseCanceler);
            horizontalBarChartNoiseCanceler.ControlButton.MouseHover += new EventHandler(ControlButton_MouseHover);
            horizontalBarChartNoiseCanceler.ControlButton.MouseLeave += new EventHandler(ControlButton_MouseLeave);
            horizontalBarChartNoiseCanceler.ExpandedChanged += new EventHandler(horizontalBarChartNoiseCanceler_ExpandedChanged);

            Side s;
            IDataLoggingProvider dlProvider;
            // Each side is filled independently. A side with no provider or no logging data is
            // skipped and its bar halves keep the values set at design time.
            foreach (ESide e in Side.Sides)
            {
                s = (Side)e;
                dlProvider = _dlHelper.DLProvider(s);

                if ((dlProvider != null) && _dlHelper.HasLoggingData(s))
                {
                    // Left-side data goes into the right half of each bar (ValueRight) and
                    // right-side data into the left half. This matches LayoutSideLabel, which
                    // places labelLeft to the right of the image panel and labelRight to its left.
                    if (s == Side.Left) 
                    {
                        // Percentages are rounded to whole numbers with .NET's default banker's
                        // rounding: 42.6 becomes 43 and 12.5 becomes 12.
                        horizontalBarChartNoiseCanceler.MainBar.ValueRight = (float)Math.Round(dlProvider.PercentageUsageNoiseCanceller, 0);                        
                    }
                    else
                    {
                        horizontalBarChartNoiseCanceler.MainBar.ValueLeft = (float)Math.Round(dlProvider.PercentageUsageNoiseCanceller, 0);
                    }
                    
                    // set child bar values
                    if (s == Side.Left) 
                    {
                        // Child bars split the noise-canceler usage by level. Math.Round without a
                        // digit count also rounds to an integer, so these match the main bar's
                        // format.
                        horizontalBarItemLight.ValueRight = (float)Math.Round(dlProvider.GetPercentageUsageNoiseCanceller("weak"));
                    }
                    else
                    {
                        horizontalBarItemLight.ValueLeft = (float)Math.Round(dlProvider.GetPercentageUsageNoiseCanceller("weak"));
                    }
                    
                    if (s == Side.Left) 
                    {
                        horizontalBarItemMedium.ValueRight = (float)Math.Round(dlProvider.GetPercentageUsageNoiseCanceller("moderate"));
                    }
                    else
                    {
                        horizontalBarItemMedium.ValueLeft = (float)Math.Round(dlProvider.GetPercentageUsageNoiseCanceller("moderate"));
                    }
                    
                    if (s == Side.Left) 
                    {
                        horizontalBarItemStrong.ValueRight = (float)Math.Round(dlProvider.GetPercentageUsageNoiseCanceller("strong"));
                    }
                    else
                    {
                        horizontalBarItemStrong.ValueLeft = (float)Math.Round(dlProvider.GetPercentageUsageNoiseCanceller("strong"));
                    }


                    if (s == Side.Left)
                    {
                        horizontalBarChartEchoBlock.MainBar.ValueRight = (float)Math.Round(dlProvider.PercentageUsageReverberationCanceller, 0);
                    }
                    else
                    {
                        horizontalBarChartEchoBlock.MainBar.ValueLeft = (float)Math.Round(dlProvider.PercentageUsageReverberationCanceller, 0);
                    }
                    
                    if (s == Side.Left) 
                    {
                        // The provider is fetched again through the helper here, not taken from
                        // dlProvider, so it is the same lookup for the same side.
                        horizontalBarChartWindNoise.MainBar.ValueRight = (float)Math.Round(_dlHelper.DLProvider(s).PercentageUsageWindNoiseCanceller, 0);
                    }
                    else
                    {
                        horizontalBarChartWindNoise.MainBar.ValueLeft  = (float)Math.Round(_dlHelper.DLProvider(s).PercentageUsageWindNoiseCanceller, 0);
                    }
                }
            }

            // The charts are restacked after the values are set, and the noise-canceler chart is
            // now collapsed, so its height may have changed.
            LayoutControls();
        }

        private void RegisterMouseLegendEvents()
        {
            // Removing each handler before adding it keeps one subscription per event, even when
            // Initialize is called more than once.
            foreach (HorizontalBarChart barChart in _horizontalBarCharts)
            {
                barChart.MouseLegendHover -= new HorizontalBarChart.HorizontalBarChartEventHandler(barChart_MouseLegendHover);
                barChart.MouseLegendHover += new HorizontalBarChart.HorizontalBarChartEventHandler(barChart_MouseLegendHover);
                
                barChart.MouseLegendLeave -= new HorizontalBarChart.HorizontalBarChartEventHandler(barChart_MouseLegendLeave);
                barChart.MouseLegendLeave += new HorizontalBarChart.HorizontalBarChartEventHandler(barChart_MouseLegendLeave);
            }
        }

		#endregion initialization

		#region layout

		private void LayoutControls()
		{
            // Charts stack with a 16-pixel gap under the image panel, each placed below the
            // previous one's new bottom. For example, a panel bottom of 100 puts the first chart
            // at 116, and a 90-pixel-high chart there puts the next at 222.
            int currentTop = this.panelImage.Bottom + 16;

            foreach (HorizontalBarChart barChart in _horizontalBarCharts)
            {
                barChart.Top = currentTop;
                currentTop = barChart.Bottom + 16;
            }

            // The side labels depend only on panelImage, so they are repositioned on every layout
            // pass as well as on resize.
            LayoutSideLabel();
		}

        private void LayoutSideLabel()
        {
            // Both labels are bottom-aligned with the panel using labelRight's height, and are
            // offset from the panel edges by the noise-canceler chart's PanelGapWidth. For
            // example, a panel right edge of 300 and a gap of 10 put labelLeft at x = 310.
            labelLeft.Location = new Point(panelImage.Right + horizontalBarChartNoiseCanceler.PanelGapWidth, panelImage.Bottom - labelRight.Height);
            labelRight.Location = new Point(panelImage.Left - horizontalBarChartNoiseCanceler.PanelGapWidth - labelRight.Width, panelImage.Bottom - labelRight.Height); 
        }

        /// <summary>
        /// Restores the generic data-logging picture and caption, and is used by every mouse-leave
        /// handler to undo a hover.
        /// </summary>
        private void SetDefaultImage()
        {
            groupBoxImage.BackgroundImage = GuiTools.GetImage("Images200.picto_datalog.png");
            labelImage.Text = GuiStrings.GetString("Caption.DataLogging");
        }

        private void UpdateControlButtonImage(HorizontalBarChart barChart)
        {
            // A minus image means the chart can be collapsed and a plus image means it can be
            // expanded.
            if (barChart.Expanded)
            {
                barChart.ControlButton.Image = GuiTools.GetImage("ImagesMisc.var_minus.png");
            }
            else
            {
                barChart.ControlButton.Image = GuiTools.GetImage("ImagesMisc.var_plus.png");
            }
        }

        #endregion layout

        #region events & handlers
        
        /// <summary>
        /// Expanding or collapsing changes the chart's height, so the charts below it must move.
        /// The button image is switched to match the new state.
        /// </summary>
        private void horizontalBarChartNoiseCanceler_ExpandedChanged(object sender, EventArgs e)
        {
            LayoutControls();
            UpdateControlButtonImage(horizontalBarChartNoiseCanceler);
        }

        /// <summary>
        /// Only the noise-canceler chart has a control button wired, so this handler always shows
        /// that chart's caption and picture.
        /// </summary>
        private void ControlButton_MouseHover(object sender, EventArgs e)
        {
            labelImage.Text = horizontalBarChartNoiseCanceler.MainBar.Text;
            groupBoxImage.BackgroundImage = GuiTools.GetImage("DataLogging." + horizontalBarChartNoiseCanceler.Tag.ToString() + ".png");
        }

        private void ControlButton_MouseLeave(object sender, EventArgs e)
        {
            SetDefaultImage();
        }

        private void barChart_MouseLegendLeave(object sender, HorizontalBarChart.HorizontalBarChartEventArgs e)
        {
            SetDefaultImage();
        }

        private void barChart_MouseLegendHover(object sender, HorizontalBarChart.HorizontalBarChartEventArgs e)
        {
            // The cast holds because this handler is attached only to the charts in
            // _horizontalBarCharts.
            HorizontalBarChart barChart = (HorizontalBarChart)sender;
            labelImage.Text = barChart.MainBar.Text;
            
            this.groupBoxImage.BackgroundImage = GuiTools.GetImage("DataLogging." + barChart.Tag.ToString() + ".png");
        }

        #endregion events & handlers
        
        protected override void OnResize(EventArgs e)
        {
            // Runs the base resize handling first so the control has its new size, then realigns
            // the side labels.
            base.OnResize (e);
            LayoutSideLabel();
        }
               
        #region dispose

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing from code and when it was actually
            // created. The child controls are released by the base Dispose.
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion dispose

        #region autogenerated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataLoggingSoundCleaningActivity));
            this.panelImage = new ZalleRo.AppPlatform.Gui.Panel();
            this.labelImage = new ZalleRo.AppPlatform.Gui.Label();
            this.groupBoxImage = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.horizontalBarChartWindNoise = new ZalleRo.AppPlatform.Gui.HorizontalBarChart();
            this.horizontalBarChartEchoBlock = new ZalleRo.AppPlatform.Gui.HorizontalBarChart();
            this.horizontalBarChartNoiseCanceler = new ZalleRo.AppPlatform.Gui.HorizontalBarChart();
            this.horizontalBarItemLight = new ZalleRo.AppPlatform.Gui.HorizontalBarItem();
            this.horizontalBarItemMedium = new ZalleRo.AppPlatform.Gui.HorizontalBarItem();
            this.horizontalBarItemStrong = new ZalleRo.AppPlatform.Gui.HorizontalBarItem();
            this.labelLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.labelRight = new ZalleRo.AppPlatform.Gui.Label();
            this.panelImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelImage
            // 
            resources.ApplyResources(this.panelImage, "panelImage");
            this.panelImage.BackColor = System.Drawing.Color.White;
            this.panelImage.Controls.Add(this.labelImage);
            this.panelImage.Controls.Add(this.groupBoxImage);
            this.panelImage.Name = "panelImage";
            // 
            // labelImage
            // 
            resources.ApplyResources(this.labelImage, "labelImage");
            this.labelImage.Name = "labelImage";
            // 
            // groupBoxImage
            // 
            this.groupBoxImage.BorderColor = System.Drawing.Color.White;
            this.groupBoxImage.BorderSize = 0;
            resources.ApplyResources(this.groupBoxImage, "groupBoxImage");
            this.groupBoxImage.Name = "groupBoxImage";
            this.groupBoxImage.TabStop = false;
            // 
            // horizontalBarChartWindNoise
            // 
            resources.ApplyResources(this.horizontalBarChartWindNoise, "horizontalBarChartWindNoise");
            this.horizontalBarChartWindNoise.BarItemHeight = 30;
            this.horizontalBarChartWindNoise.Expanded = true;
            this.horizontalBarChartWindNoise.MainBar.Location = ((System.Drawing.Point)(resources.GetObject("horizontalBarChartWindNoise.MainBar.Location")));
            this.horizontalBarChartWindNoise.MainBar.Name = "";
            this.horizontalBarChartWindNoise.MainBar.TabIndex = ((int)(resources.GetObject("horizontalBarChartWindNoise.MainBar.TabIndex")));
            this.horizontalBarChartWindNoise.MainBar.Text = resources.GetString("horizontalBarChartWindNoise.MainBar.Text");
            this.horizontalBarChartWindNoise.Name = "horizontalBarChartWindNoise";
            // 
            // horizontalBarChartEchoBlock
            // 
            resources.ApplyResources(this.horizontalBarChartEchoBlock, "horizontalBarChartEchoBlock");
            this.horizontalBarChartEchoBlock.BarItemHeight = 30;
            this.horizontalBarChartEchoBlock.Expanded = true;
            this.horizontalBarChartEchoBlock.MainBar.Location = ((System.Drawing.Point)(resources.GetObject("horizontalBarChartEchoBlock.MainBar.Location")));
            this.horizontalBarChartEchoBlock.MainBar.Name = "";
            this.horizontalBarChartEchoBlock.MainBar.TabIndex = ((int)(resources.GetObject("horizontalBarChartEchoBlock.MainBar.TabIndex")));
            this.horizontalBarChartEchoBlock.MainBar.Text = resources.GetString("horizontalBarChartEchoBlock.MainBar.Text");
            this.horizontalBarChartEchoBlock.Name = "horizontalBarChartEchoBlock";
            // 
            // horizontalBarChartNoiseCanceler
            // 
            resources.ApplyResources(this.horizontalBarChartNoiseCanceler, "horizontalBarChartNoiseCanceler");
            this.horizontalBarChartNoiseCanceler.BarItemHeight = 30;
            this.horizontalBarChartNoiseCanceler.Bars.AddRange(new ZalleRo.AppPlatform.Gui.HorizontalBarItem[] {
            this.horizontalBarItemLight,
            this.horizontalBarItemMedium,
            this.horizontalBarItemStrong});
            this.horizontalBarChartNoiseCanceler.ControlButton.BuddyButton = null;
            this.horizontalBarChartNoiseCanceler.ControlButton.EdgeSize = new System.Drawing.Size(8, 8);
            this.horizontalBarChartNoiseCanceler.ControlButton.Image = ((System.Drawing.Image)(resources.GetObject("horizontalBarChartNoiseCanceler.ControlButton.Image")));
            this.horizontalBarChartNoiseCanceler.ControlButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("horizontalBarChartNoiseCanceler.ControlButton.ImageAlign")));
            this.horizontalBarChartNoiseCanceler.ControlButton.ImageAndTextAlignmentCombined = false;
            this.horizontalBarChartNoiseCanceler.ControlButton.Location = ((System.Drawing.Point)(resources.GetObject("horizontalBarChartNoiseCanceler.ControlButton.Location")));
            this.horizontalBarChartNoiseCanceler.ControlButton.Name = "";
            this.horizontalBarChartNoiseCanceler.ControlButton.Size = ((System.Drawing.Size)(resources.GetObject("horizontalBarChartNoiseCanceler.ControlButton.Size")));
            this.horizontalBarChartNoiseCanceler.ControlButton.TabIndex = ((int)(resources.GetObject("horizontalBarChartNoiseCanceler.ControlButton.TabIndex")));
            this.horizontalBarChartNoiseCanceler.ControlButton.Text = resources.GetString("horizontalBarChartNoiseCanceler.ControlButton.Text");
            this.horizontalBarChartNoiseCanceler.Expanded = true;
            this.horizontalBarChartNoiseCanceler.MainBar.Location = ((System.Drawing.Point)(resources.GetObject("horizontalBarChartNoiseCanceler.MainBar.Location")));
            this.horizontalBarChartNoiseCanceler.MainBar.Name = "";
            this.horizontalBarChartNoiseCanceler.MainBar.TabIndex = ((int)(resources.GetObject("horizontalBarChartNoiseCanceler.MainBar.TabIndex")));
            this.horizontalBarChartNoiseCanceler.MainBar.Text = resources.GetString("horizontalBarChartNoiseCanceler.MainBar.Text");
            this.horizontalBarChartNoiseCanceler.Name = "horizontalBarChartNoiseCanceler";
            this.horizontalBarChartNoiseCanceler.ShowControlButton = true;
            // 
            // horizontalBarItemLight
            // 
            resources.ApplyResources(this.horizontalBarItemLight, "horizontalBarItemLight");
            this.horizontalBarItemLight.Name = "horizontalBarItemLight";
            // 
            // horizontalBarItemMedium
            // 
            resources.ApplyResources(this.horizontalBarItemMedium, "horizontalBarItemMedium");
            this.horizontalBarItemMedium.Name = "horizontalBarItemMedium";
            // 
            // horizontalBarItemStrong
            // 
            resources.ApplyResources(this.horizontalBarItemStrong, "horizontalBarItemStrong");
            this.horizontalBarItemStrong.Name = "horizontalBarItemStrong";
            // 
            // labelLeft
            // 
            this.labelLeft.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelLeft.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Tiny;
            this.labelLeft.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelLeft.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.labelLeft, "labelLeft");
            this.labelLeft.Name = "labelLeft";
            // 
            // labelRight
            // 
            this.labelRight.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelRight.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Tiny;
            this.labelRight.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelRight.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.labelRight, "labelRight");
            this.labelRight.Name = "labelRight";
            // 
            // DataLoggingSoundCleaningActivity
            // 
            this.Controls.Add(this.labelLeft);
            this.Controls.Add(this.labelRight);
            this.Controls.Add(this.panelImage);
            this.Controls.Add(this.horizontalBarChartWindNoise);
            this.Controls.Add(this.horizontalBarChartEchoBlock);
            this.Controls.Add(this.horizontalBarChartNoiseCanceler);
            this.Name = "DataLoggingSoundCleaningActivity";
            resources.ApplyResources(this, "$this");
            this.panelImage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion autogenerated code
    }
}
