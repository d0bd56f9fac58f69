/*
 * Shows one horizontal bar chart per microphone mode with usage values for both sides, beside an
 * image panel whose picture and caption change while the mouse is over a chart's legend.
 * Initialize stores the helper and collects the five charts in a fixed stacking order. It tags
 * each chart with a key that names its hover image, then fills the values, stacks the visible
 * charts, wires the hover events and sets the default picture. A chart stays hidden unless at
 * least one side reports a value other than Double.MaxValue. Left-side values go into each bar's
 * right value and the other side's into its left value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.DataLoggingManager;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
	public class DataLoggingMicModeActivity : System.Windows.Forms.UserControl
	{
		private ZalleRo.AppPlatform.Gui.HorizontalBarChart horizontalBarChartOmni;
		private ZalleRo.AppPlatform.Gui.HorizontalBarChart horizontalBarChartRealEarSound;
		private ZalleRo.AppPlatform.Gui.HorizontalBarChart horizontalBarChartSurroundZoom;
		private ZalleRo.AppPlatform.Gui.HorizontalBarChart horizontalBarChartFixZoom;
		private ZalleRo.AppPlatform.Gui.Panel panelImage;
		private ZalleRo.AppPlatform.Gui.Label labelImage;
		private ZalleRo.AppPlatform.Gui.GroupBox groupBoxImage;
		private ZalleRo.AppPlatform.Gui.Label labelLeft;
		private ZalleRo.AppPlatform.Gui.Label labelRight;
		private ZalleRo.AppPlatform.Gui.HorizontalBarChart horizontalBarChartDirList;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private DataLoggingHelper _dlHelper;
		/// <summary>
		/// The array order is the top-to-bottom order that LayoutControls uses; it is null until
		/// Initialize runs.
		/// </summary>
		private HorizontalBarChart[] _horizontalBarCharts;

		public DataLoggingMicModeActivity()
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
		}

		public void Initialize(DataLoggingHelper dlHelper)
		{
			_dlHelper = dlHelper;
			_horizontalBarCharts = new HorizontalBarChart[] {horizontalBarChartOmni, 
															 horizontalBarChartRealEarSound,
															 horizontalBarChartSurroundZoom,
															 horizontalBarChartFixZoom,
															 horizontalBarChartDirList};

			// The hover handler builds the image name as "DataLogging." + Tag + ".png", so each
			// tag must match an image.
			horizontalBarChartOmni.Tag			= "Omni";
			horizontalBarChartRealEarSound.Tag	= "RealEarSound";
			horizontalBarChartSurroundZoom.Tag	= "SurroundZoom";
			horizontalBarChartFixZoom.Tag		= "FixZoom";
			horizontalBarChartDirList.Tag		= "DirList";

			InitControls();
			RegisterMouseLegendEvents();
			SetDefaultImage();
		}

		private void InitControls()
		{
			// All charts start hidden, so a chart becomes visible only if some side reports data
			// for its mode.
			horizontalBarChartOmni.Visible				= false;
			horizontalBarChartRealEarSound.Visible		= false;
			horizontalBarChartSurroundZoom.Visible		= false;
			horizontalBarChartFixZoom.Visible			= false;
			horizontalBarChartDirList.Visible			= false;

			foreach (ESide curSide in Side.Sides)
			{
				// Each ESide from Side.Sides is cast to Side for the helper call and for the Left
				// comparison below.
				Side curSideFlag = (Side)curSide;
				double omni = 0;
				double realEarSound = 0;
				double surroundZoom = 0;
				double fixZoom = 0;
				double dirList = 0;

				// The helper fills five values for this side, and Double.MaxValue marks a mode
				// with no data.
				_dlHelper.GetMicModeActivities(curSideFlag, out omni, out realEarSound, out surroundZoom, out fixZoom, out dirList);			

				// For example, a left omni value of 42.6 with a right value of Double.MaxValue
				// makes the chart visible with ValueRight = 43, and ValueLeft is left unchanged.
				if (omni != Double.MaxValue)
				{
					horizontalBarChartOmni.Visible = true;
					// Any side other than Left falls into the else branch and sets ValueLeft.
					if (curSideFlag == Side.Left)
					{
						// Math.Round with 0 digits rounds midpoints to even by default, so 42.5
						// becomes 42 and 43.5 becomes 44.
						horizontalBarChartOmni.MainBar.ValueRight = (float)Math.Round(omni, 0);
					}
					else
					{
						horizontalBarChartOmni.MainBar.ValueLeft	= (float)Math.Round(omni, 0);
					}
				}

				if (realEarSound != Double.MaxValue)
				{
					horizontalBarChartRealEarSound.Visible = true;
					if (curSideFlag == Side.Left)
					{
						horizontalBarChartRealEarSound.MainBar.ValueRight = (float)Math.Round(realEarSound, 0);
					}
					else
					{
						horizontalBarChartRealEarSound.MainBar.ValueLeft	= (float)Math.Round(realEarSound, 0);
					}
				}

				if (surroundZoom != Double.MaxValue)
				{
                    horizontalBarChartSurroundZoom.Visible = true;
                    // The resource text is replaced here, and the hover caption reads
                    // MainBar.Text, so it shows this string as well.
                    horizontalBarChartSurroundZoom.MainBar.Text = GuiOption.StringDigitalSurroundZoom;
					if (curSideFlag == Side.Left)
					{
						horizontalBarChartSurroundZoom.MainBar.ValueRight = (float)Math.Round(surroundZoom, 0);
					}
					else
					{
						horizontalBarChartSurroundZoom.MainBar.ValueLeft = (float)Math.Round(surroundZoom, 0);
					}
				}

				if (fixZoom != Double.MaxValue)
				{
					horizontalBarChartFixZoom.Visible = true;
					if (curSideFlag == Side.Left)
					{
						horizontalBarChartFixZoom.MainBar.ValueRight = (float)Math.Round(fixZoom, 0);
					}
					else
					{
						horizontalBarChartFixZoom.MainBar.ValueLeft = (float)Math.Round(fixZoom, 0);
					}
				}

				if (dirList != Double.MaxValue)
				{
					horizontalBarChartDirList.Visible = true;
					if (curSideFlag == Side.Left)
					{
						horizontalBarChartDirList.MainBar.ValueRight = (float)Math.Round(dirList, 0);
					}
					else
					{
						horizontalBarChartDirList.MainBar.ValueLeft = (float)Math.Round(dirList, 0);
					}
				}
			}

			// Layout runs only after visibility is known, because hidden charts take no vertical
			// space.
			LayoutControls();
		}

		private void LayoutControls()
		{
			// Visible charts stack 16 px below the image panel and 16 px apart. For example, with
			// panelImage.Bottom = 100 and 50 px charts, the first chart's Top is 116 and the next
			// one's Top is 182.
			int currentY = panelImage.Bottom + 16;
			foreach (HorizontalBarChart barChart in _horizontalBarCharts)
			{
				if (barChart.Visible)
				{
					barChart.Top = currentY;
					currentY = barChart.Bottom + 16;
				}
			}
			LayoutSideLabel();
		}

		private void LayoutSideLabel()
		{
			// Each side label sits on its own side of the image, one Omni-chart PanelGapWidth
			// away, with its bottom on the image's bottom. labelLeft goes to the right of the
			// image and labelRight to the left, matching the left values drawn in each bar's right
			// value.
			labelLeft.Location = new Point(panelImage.Right + horizontalBarChartOmni.PanelGapWidth, panelImage.Bottom - labelRight.Height);
			labelRight.Location = new Point(panelImage.Left - horizontalBarChartOmni.PanelGapWidth - labelRight.Width, panelImage.Bottom - labelRight.Height);
		}

		private void RegisterMouseLegendEvents()
		{
			foreach (HorizontalBarChart barChart in _horizontalBarCharts)
			{
				// Removing each handler before adding it leaves exactly one subscription per
				// event, even if this runs again.
				barChart.MouseLegendHover -=new HorizontalBarChart.HorizontalBarChartEventHandler(barChart_MouseLegendHover);
				barChart.MouseLegendHover +=new HorizontalBarChart.HorizontalBarChartEventHandler(barChart_MouseLegendHover);
				barChart.MouseLegendLeave -=new HorizontalBarChart.HorizontalBarChartEventHandler(barChart_MouseLegendLeave);
				barChart.MouseLegendLeave +=new HorizontalBarChart.HorizontalBarChartEventHandler(barChart_MouseLegendLeave);
			}
		}

		private void SetDefaultImage()
		{
			// Restored whenever the mouse leaves any chart's legend.
			groupBoxImage.BackgroundImage	= GuiTools.GetImage("Images200.picto_datalog.png");
			labelImage.Text					= GuiStrings.GetString("Caption.DataLogging");
		}

		private void barChart_MouseLegendLeave(object sender, HorizontalBarChart.HorizontalBarChartEventArgs e)
		{
			SetDefaultImage();
		}

		private void barChart_MouseLegendHover(object sender, HorizontalBarChart.HorizontalBarChartEventArgs e)
		{
			// The handlers are registered only on the charts, so the cast holds, and their Tag
			// values were set in Initialize.
			HorizontalBarChart barChart	= (HorizontalBarChart)sender;
			labelImage.Text				= barChart.MainBar.Text;
			groupBoxImage.BackgroundImage	= GuiTools.GetImage("DataLogging." + barChart.Tag.ToString() + ".png");
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			// Only the side labels move on resize, because the charts' positions depend only on
			// the image panel.
			LayoutSideLabel();	
		}

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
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

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataLoggingMicModeActivity));
			this.horizontalBarChartOmni = new ZalleRo.AppPlatform.Gui.HorizontalBarChart();
			this.horizontalBarChartRealEarSound = new ZalleRo.AppPlatform.Gui.HorizontalBarChart();
			this.horizontalBarChartSurroundZoom = new ZalleRo.AppPlatform.Gui.HorizontalBarChart();
			this.horizontalBarChartFixZoom = new ZalleRo.AppPlatform.Gui.HorizontalBarChart();
			this.panelImage = new ZalleRo.AppPlatform.Gui.Panel();
			this.labelImage = new ZalleRo.AppPlatform.Gui.Label();
			this.groupBoxImage = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.labelLeft = new ZalleRo.AppPlatform.Gui.Label();
			this.labelRight = new ZalleRo.AppPlatform.Gui.Label();
			this.horizontalBarChartDirList = new ZalleRo.AppPlatform.Gui.HorizontalBarChart();
			this.panelImage.SuspendLayout();
			this.SuspendLayout();
			// 
			// horizontalBarChartOmni
			// 
			resources.ApplyResources(this.horizontalBarChartOmni, "horizontalBarChartOmni");
			this.horizontalBarChartOmni.BarItemHeight = 30;
			this.horizontalBarChartOmni.Expanded = true;
			this.horizontalBarChartOmni.MainBar.Font = ((System.Drawing.Font)(resources.GetObject("horizontalBarChartOmni.MainBar.Font")));
			this.horizontalBarChartOmni.MainBar.Location = ((System.Drawing.Point)(resources.GetObject("horizontalBarChartOmni.MainBar.Location")));
			this.horizontalBarChartOmni.MainBar.Name = "";
			this.horizontalBarChartOmni.MainBar.TabIndex = ((int)(resources.GetObject("horizontalBarChartOmni.MainBar.TabIndex")));
			this.horizontalBarChartOmni.MainBar.Text = resources.GetString("horizontalBarChartOmni.MainBar.Text");
			this.horizontalBarChartOmni.Name = "horizontalBarChartOmni";
			// 
			// horizontalBarChartRealEarSound
			// 
			resources.ApplyResources(this.horizontalBarChartRealEarSound, "horizontalBarChartRealEarSound");
			this.horizontalBarChartRealEarSound.BarItemHeight = 30;
			this.horizontalBarChartRealEarSound.Expanded = true;
			this.horizontalBarChartRealEarSound.MainBar.Font = ((System.Drawing.Font)(resources.GetObject("horizontalBarChartRealEarSound.MainBar.Font")));
			this.horizontalBarChartRealEarSound.MainBar.Location = ((System.Drawing.Point)(resources.GetObject("horizontalBarChartRealEarSound.MainBar.Location")));
			this.horizontalBarChartRealEarSound.MainBar.Name = "";
			this.horizontalBarChartRealEarSound.MainBar.TabIndex = ((int)(resources.GetObject("horizontalBarChartRealEarSound.MainBar.TabIndex")));
			this.horizontalBarChartRealEarSound.MainBar.Text = resources.GetString("horizontalBarChartRealEarSound.MainBar.Text");
			this.horizontalBarChartRealEarSound.Name = "horizontalBarChartRealEarSound";
			// 
			// horizontalBarChartSurroundZoom
			// 
			resources.ApplyResources(this.horizontalBarChartSurroundZoom, "horizontalBarChartSurroundZoom");
			this.horizontalBarChartSurroundZoom.BarItemHeight = 30;
			this.horizontalBarChartSurroundZoom.Expanded = true;
			this.horizontalBarChartSurroundZoom.MainBar.Font = ((System.Drawing.Font)(resources.GetObject("horizontalBarChartSurroundZoom.MainBar.Font")));
			this.horizontalBarChartSurroundZoom.MainBar.Location = ((System.Drawing.Point)(resources.GetObject("horizontalBarChartSurroundZoom.MainBar.Location")));
			this.horizontalBarChartSurroundZoom.MainBar.Name = "";
			this.horizontalBarChartSurroundZoom.MainBar.TabIndex = ((int)(resources.GetObject("horizontalBarChartSurroundZoom.MainBar.TabIndex")));
			this.horizontalBarChartSurroundZoom.MainBar.Text = resources.GetString("horizontalBarChartSurroundZoom.MainBar.Text");
			this.horizontalBarChartSurroundZoom.Name = "horizontalBarChartSurroundZoom";
			// 
			// horizontalBarChartFixZoom
			// 
			resources.ApplyResources(this.horizontalBarChartFixZoom, "horizontalBarChartFixZoom");
			this.horizontalBarChartFixZoom.BarItemHeight = 30;
			this.horizontalBarChartFixZoom.Expanded = true;
			this.horizontalBarChartFixZoom.MainBar.Font = ((System.Drawing.Font)(resources.GetObject("horizontalBarChartFixZoom.MainBar.Font")));
			this.horizontalBarChartFixZoom.MainBar.Location = ((System.Drawing.Point)(resources.GetObject("horizontalBarChartFixZoom.MainBar.Location")));
			this.horizontalBarChartFixZoom.MainBar.Name = "";
			this.horizontalBarChartFixZoom.MainBar.TabIndex = ((int)(resources.GetObject("horizontalBarChartFixZoom.MainBar.TabIndex")));
			this.horizontalBarChartFixZoom.MainBar.Text = resources.GetString("horizontalBarChartFixZoom.MainBar.Text");
			this.horizontalBarChartFixZoom.Name = "horizontalBarChartFixZoom";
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
			// labelLeft
			// 
			this.labelLeft.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelLeft.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
			this.labelLeft.FontStyle = System.Drawing.FontStyle.Bold;
			this.labelLeft.ForeColor = System.Drawing.Color.Blue;
			resources.ApplyResources(this.labelLeft, "labelLeft");
			this.labelLeft.Name = "labelLeft";
			// 
			// labelRight
			// 
			this.labelRight.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelRight.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
			this.labelRight.FontStyle = System.Drawing.FontStyle.Bold;
			this.labelRight.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.labelRight, "labelRight");
			this.labelRight.Name = "labelRight";
			// 
			// horizontalBarChartDirList
			// 
			resources.ApplyResources(this.horizontalBarChartDirList, "horizontalBarChartDirList");
			this.horizontalBarChartDirList.BarItemHeight = 30;
			this.horizontalBarChartDirList.Expanded = true;
			this.horizontalBarChartDirList.MainBar.Font = ((System.Drawing.Font)(resources.GetObject("horizontalBarChartDirList.MainBar.Font")));
			this.horizontalBarChartDirList.MainBar.Location = ((System.Drawing.Point)(resources.GetObject("horizontalBarChartDirList.MainBar.Location")));
			this.horizontalBarChartDirList.MainBar.Name = "";
			this.horizontalBarChartDirList.MainBar.TabIndex = ((int)(resources.GetObject("horizontalBarChartDirList.MainBar.TabIndex")));
			this.horizontalBarChartDirList.MainBar.Text = resources.GetString("horizontalBarChartDirList.MainBar.Text");
			this.horizontalBarChartDirList.Name = "horizontalBarChartDirList";
			// 
			// DataLoggingMicModeActivity
			// 
			this.Controls.Add(this.horizontalBarChartDirList);
			this.Controls.Add(this.labelLeft);
			this.Controls.Add(this.labelRight);
			this.Controls.Add(this.panelImage);
			this.Controls.Add(this.horizontalBarChartFixZoom);
			this.Controls.Add(this.horizontalBarChartSurroundZoom);
			this.Controls.Add(this.horizontalBarChartRealEarSound);
			this.Controls.Add(this.horizontalBarChartOmni);
			this.Name = "DataLoggingMicModeActivity";
			resources.ApplyResources(this, "$this");
			this.panelImage.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
