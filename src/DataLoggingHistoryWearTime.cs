/*
 * Hosts a wear-time history graph above an x-axis legend row and an optional alert row, all
 * arranged in one table layout. After construction, Initialize must be called with a helper. It
 * feeds the helper's history to the graph and the axis strip. It subscribes to the graph's
 * DrawAxis event so the axis labels follow the line positions the graph computes. Last, it decides
 * whether the alert row stays in the table.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using ZalleRo.AppFramework;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.DataLoggingManager;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
	public class DataLoggingHistoryWearTime : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Null until Initialize runs; InitControls and InitAlert dereference it.
		/// </summary>
		private DataLoggingHelper _dlHelper;
		private ZalleRo.AppPlatform.Gui.TableControl tableControl1;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl2;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl4;
		private ZalleRo.AppPlatform.Gui.RowControl rowControlXAxis;
		private DataLoggingGraphXAxis dataLoggingGraphXAxis;
		private DataLoggingGraphWearTime dataLoggingGraphWearTime;
		private ZalleRo.AppPlatform.Gui.RowControl rowControlAlert;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl3;
		private DataLoggingAlert dataLoggingAlert;
		private ZalleRo.AppPlatform.Gui.Panel panelLegendXAxis;
		private ZalleRo.AppPlatform.Gui.RowControl rowControlGraph;

		public DataLoggingHistoryWearTime()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public void Initialize(DataLoggingHelper dlHelper)
		{
			_dlHelper = dlHelper;
			InitControls();	
		}

		private void InitControls()
		{
			dataLoggingGraphXAxis.Initialize(_dlHelper.DLHistory);
			// The graph also takes the side of the current fitting; the axis strip gets only the
			// history.
			dataLoggingGraphWearTime.Initialize(_dlHelper.DLHistory, FittingUtils.CurrentFitting.Side);
			// Each time the graph raises DrawAxis, the axis labels are copied from it, so the
			// labels line up with the drawn lines.
			dataLoggingGraphWearTime.DrawAxis += new EventHandler(dataLoggingGraphWearTime_DrawAxis);
			InitAlert();
		}

		private void InitAlert()
		{
			// The alert row is kept only when alerts are enabled and the provider returns an alert
			// that was raised on some side; in every other case it is removed.
			if (GuiOption.HasDataLoggingAlerts)
			{
				IDataLoggingAlert alert = _dlHelper.DLAlertProvider.GetAlert(typeof(IDecreaseAverageUsageSinceLastSession), true);
				if (alert != null && alert.SideRaised != Side.NotSet)
				{
					// The alert control's Initialize takes a collection, so the single alert is
					// wrapped in a list.
					ArrayList alerts = new ArrayList();
					alerts.Add(alert);
					dataLoggingAlert.RecommendationFirstAlertVisible = true;
					dataLoggingAlert.LinkButtonVisible = false;
					dataLoggingAlert.Initialize(alerts);
					// Checking Contains first keeps the row from being added twice.
					if (!tableControl1.Contains(rowControlAlert))
					{
						tableControl1.Controls.Add(rowControlAlert);
					}
				}
				else if (tableControl1.Contains(rowControlAlert))
				{
					tableControl1.Controls.Remove(rowControlAlert);
				}
			}
			else
			{
				if (tableControl1.Contains(rowControlAlert))
				{
					tableControl1.Controls.Remove(rowControlAlert);
				}
			}
		}

		private void UpdateXAxisLabels()
		{
			// The graph's current line positions become the axis label positions, so this must run
			// after the graph has worked out its lines.
			dataLoggingGraphXAxis.LabelPositions = dataLoggingGraphWearTime.PositionXAxisLines;
		}

		private void dataLoggingGraphWearTime_DrawAxis(object sender, EventArgs e)
		{
			UpdateXAxisLabels();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataLoggingHistoryWearTime));
			this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
			this.rowControlGraph = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.dataLoggingGraphWearTime = new DataLoggingGraphWearTime();
			this.rowControlXAxis = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl4 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.panelLegendXAxis = new ZalleRo.AppPlatform.Gui.Panel();
			this.dataLoggingGraphXAxis = new DataLoggingGraphXAxis();
			this.rowControlAlert = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.dataLoggingAlert = new DataLoggingAlert();
			this.tableControl1.SuspendLayout();
			this.rowControlGraph.SuspendLayout();
			this.columnControl2.SuspendLayout();
			this.rowControlXAxis.SuspendLayout();
			this.columnControl4.SuspendLayout();
			this.panelLegendXAxis.SuspendLayout();
			this.rowControlAlert.SuspendLayout();
			this.columnControl3.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableControl1
			// 
			this.tableControl1.Controls.Add(this.rowControlGraph);
			this.tableControl1.Controls.Add(this.rowControlXAxis);
			this.tableControl1.Controls.Add(this.rowControlAlert);
			resources.ApplyResources(this.tableControl1, "tableControl1");
			this.tableControl1.Name = "tableControl1";
			this.tableControl1.Rows.Add(this.rowControlGraph);
			this.tableControl1.Rows.Add(this.rowControlXAxis);
			this.tableControl1.Rows.Add(this.rowControlAlert);
			// 
			// rowControlGraph
			// 
			resources.ApplyResources(this.rowControlGraph, "rowControlGraph");
			this.rowControlGraph.Columns.Add(this.columnControl2);
			this.rowControlGraph.Controls.Add(this.columnControl2);
			this.rowControlGraph.Name = "rowControlGraph";
			// 
			// columnControl2
			// 
			resources.ApplyResources(this.columnControl2, "columnControl2");
			this.columnControl2.Controls.Add(this.dataLoggingGraphWearTime);
			this.columnControl2.Name = "columnControl2";
			// 
			// dataLoggingGraphWearTime
			// 
			resources.ApplyResources(this.dataLoggingGraphWearTime, "dataLoggingGraphWearTime");
			this.dataLoggingGraphWearTime.Name = "dataLoggingGraphWearTime";
			// 
			// rowControlXAxis
			// 
			resources.ApplyResources(this.rowControlXAxis, "rowControlXAxis");
			this.rowControlXAxis.Columns.Add(this.columnControl4);
			this.rowControlXAxis.Controls.Add(this.columnControl4);
			this.rowControlXAxis.HeightPixel = 60;
			this.rowControlXAxis.HeightTypeInt = 2;
			this.rowControlXAxis.Name = "rowControlXAxis";
			// 
			// columnControl4
			// 
			resources.ApplyResources(this.columnControl4, "columnControl4");
			this.columnControl4.Controls.Add(this.panelLegendXAxis);
			this.columnControl4.Name = "columnControl4";
			// 
			// panelLegendXAxis
			// 
			resources.ApplyResources(this.panelLegendXAxis, "panelLegendXAxis");
			this.panelLegendXAxis.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelLegendXAxis.Controls.Add(this.dataLoggingGraphXAxis);
			this.panelLegendXAxis.Name = "panelLegendXAxis";
			this.panelLegendXAxis.RoundEdges = ((ZalleRo.AppPlatform.Gui.RoundEdgeStyles)(((ZalleRo.AppPlatform.Gui.RoundEdgeStyles.TopLeft | ZalleRo.AppPlatform.Gui.RoundEdgeStyles.TopRight) 
            | ZalleRo.AppPlatform.Gui.RoundEdgeStyles.Default)));
			// 
			// dataLoggingGraphXAxis
			// 
			resources.ApplyResources(this.dataLoggingGraphXAxis, "dataLoggingGraphXAxis");
			this.dataLoggingGraphXAxis.LabelPositions = null;
			this.dataLoggingGraphXAxis.Name = "dataLoggingGraphXAxis";
			// 
			// rowControlAlert
			// 
			resources.ApplyResources(this.rowControlAlert, "rowControlAlert");
			this.rowControlAlert.Columns.Add(this.columnControl3);
			this.rowControlAlert.Controls.Add(this.columnControl3);
			this.rowControlAlert.HeightPixel = 150;
			this.rowControlAlert.HeightTypeInt = 2;
			this.rowControlAlert.Name = "rowControlAlert";
			// 
			// columnControl3
			// 
			resources.ApplyResources(this.columnControl3, "columnControl3");
			this.columnControl3.Controls.Add(this.dataLoggingAlert);
			this.columnControl3.Name = "columnControl3";
			// 
			// dataLoggingAlert
			// 
			resources.ApplyResources(this.dataLoggingAlert, "dataLoggingAlert");
			this.dataLoggingAlert.LinkedDataLoggingAlerts = null;
			this.dataLoggingAlert.Name = "dataLoggingAlert";
			// 
			// DataLoggingHistoryWearTime
			// 
			this.Controls.Add(this.tableControl1);
			this.Name = "DataLoggingHistoryWearTime";
			resources.ApplyResources(this, "$this");
			this.tableControl1.ResumeLayout(false);
			this.rowControlGraph.ResumeLayout(false);
			this.columnControl2.ResumeLayout(false);
			this.rowControlXAxis.ResumeLayout(false);
			this.columnControl4.ResumeLayout(false);
			this.panelLegendXAxis.ResumeLayout(false);
			this.rowControlAlert.ResumeLayout(false);
			this.columnControl3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
