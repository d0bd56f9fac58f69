/*
 * Shows data logging usage and program activity for the helper stored in a static property, with
 * an image label that names where the logged data comes from. The DLHelper setter has to be called
 * before the page opens, because OnOpening passes the stored helper to the label and to both data
 * logging controls. The static field is shared by every instance of this page, so the last helper
 * assigned is the one that is used.
 */
using System;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using System.Drawing;
using System.Resources;
using System.ComponentModel;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Summary description for FormDataLoggingOverviewWiz.
	/// </summary>
	public class FormDataLoggingOverviewWiz : FormBase
	{
		private System.ComponentModel.IContainer components;
		private DataLoggingUsageBinaural dataLoggingUsageBinaural;
        private DataLoggingProgramActivity dataLoggingProgramActivity;
        private Label labelSimulation;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Holds -1 while program activity is visible. Otherwise it stores the usage control's Top
        /// from before it was centered, so that position can be restored later.
        /// </summary>
        private int initialTopDataLoggingUsageBinaural =-1;
		private static DataLoggingHelper _dlHelper;

		[Browsable(false)]
		public static DataLoggingHelper DLHelper 
		{
			get
			{
				return _dlHelper;
			}
			set
			{
				_dlHelper = value;
			}
		}

		public FormDataLoggingOverviewWiz()
		{
			InitializeComponent();
		}

		#region overmethods
		protected override void OnOpening(EventArgs e)
		{
			base.OnOpening(e);
			InitializeSimulationLabel();
			dataLoggingUsageBinaural.Initialize(_dlHelper);
			dataLoggingProgramActivity.Initialize(_dlHelper);
		}
		#endregion overmethods

		#region private functions
		/// <summary>
		/// Builds the source text from the helper and renders it into the label's image in red and
		/// yellow, using the label's own font.
		/// </summary>
		private void InitializeSimulationLabel()
		{
			string s = DataLoggingTools.GetDataLoggingSourceString(_dlHelper);
			labelSimulation.Image = DataLoggingTools.GetDataLoggingSourceStringImage(s, labelSimulation.Font, Color.Red, Color.Yellow);
		}

		/// <summary>
		/// The getter reports visible when the saved Top is -1. When the saved Top is -1, the
		/// setter saves Top, hides program activity and centers the usage control vertically; for
		/// example, a page height of 500 and a control height of 200 give a Top of 150. Otherwise
		/// it restores the saved Top, shows program activity and resets the field to -1.
		/// </summary>
		private bool ProgramActivityVisible
		{
			get{return this.initialTopDataLoggingUsageBinaural == -1;}
			set
			{
				if (this.initialTopDataLoggingUsageBinaural == -1)
				{
					this.initialTopDataLoggingUsageBinaural = dataLoggingUsageBinaural.Top;
					this.dataLoggingProgramActivity.Hide();
					this.dataLoggingUsageBinaural.Top = (this.Height - this.dataLoggingUsageBinaural.Height) / 2;
				}
				else
				{
					this.dataLoggingUsageBinaural.Top = this.initialTopDataLoggingUsageBinaural;
					this.dataLoggingProgramActivity.Show();
					this.initialTopDataLoggingUsageBinaural = -1;
				}
			}
		}
		#endregion
		#region IDispose Method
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
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormDataLoggingOverviewWiz));
			this.labelSimulation = new Label();
			this.label1 = new Label();
			this.label2 = new Label();
			this.dataLoggingProgramActivity = new DataLoggingProgramActivity();
			this.dataLoggingUsageBinaural = new DataLoggingUsageBinaural();
			this.SuspendLayout();
			// 
			// labelSimulation
			// 
			resources.ApplyResources(this.labelSimulation, "labelSimulation");
			this.labelSimulation.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Big;
			this.labelSimulation.FontStyle = FontStyle.Bold;
			this.labelSimulation.Name = "labelSimulation";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.FontStyle = FontStyle.Bold;
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.FontStyle = FontStyle.Bold;
			this.label2.Name = "label2";
			// 
			// dataLoggingProgramActivity
			// 
			resources.ApplyResources(this.dataLoggingProgramActivity, "dataLoggingProgramActivity");
			this.dataLoggingProgramActivity.Name = "dataLoggingProgramActivity";
			this.dataLoggingProgramActivity.RemoveAlertPanel = true;
			this.dataLoggingProgramActivity.RemoveImage = true;
			this.dataLoggingProgramActivity.RemoveManualPrograms = true;
			this.dataLoggingProgramActivity.RemoveWirelessPrograms = true;
			// 
			// dataLoggingUsageBinaural
			// 
			resources.ApplyResources(this.dataLoggingUsageBinaural, "dataLoggingUsageBinaural");
			this.dataLoggingUsageBinaural.Name = "dataLoggingUsageBinaural";
			// 
			// FormDataLoggingOverviewWiz
			// 
			this.Controls.Add(this.labelSimulation);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dataLoggingProgramActivity);
			this.Controls.Add(this.dataLoggingUsageBinaural);
			this.Name = "FormDataLoggingOverviewWiz";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);

		}
		#endregion

	}
}
