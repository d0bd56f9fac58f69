/*
 * Shows the data logging user preference control for the helper stored in the static DLHelper
 * property, together with an image label that names the data source. DLHelper must be set before
 * the page opens, because OnOpening hands the stored helper to both the label and the preference
 * control. The field is static, so all instances of the page share one helper.
 */
using System;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using System.ComponentModel;
using System.Resources;
using System.Drawing;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Summary description for FormDataLoggingUserPreferenceWiz.
    /// </summary>
    public class FormDataLoggingUserPreferenceWiz : FormBase
	{
		private System.ComponentModel.IContainer components;
		private DataLoggingUserPreference dataLoggingUserPreference;
        private Label labelSimulation;

		/// <summary>
		/// Shared by every instance and read only in OnOpening. If it is not set, null is passed on
		/// to the label and the preference control.
		/// </summary>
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

		public FormDataLoggingUserPreferenceWiz()
		{
			InitializeComponent();
		}

		#region overmethods

		protected override void OnOpening(EventArgs e)
		{
			base.OnOpening(e);
			InitializeSimulationLabel();
			dataLoggingUserPreference.Initialize(_dlHelper,true);
		}
		#endregion overmethods

		#region private funcitons
		/// <summary>
		/// Gets the source text for the current helper and draws it into the label's image in red
		/// and yellow, using the label's font.
		/// </summary>
		private void InitializeSimulationLabel()
		{
			string s = DataLoggingTools.GetDataLoggingSourceString(_dlHelper);
			labelSimulation.Image = DataLoggingTools.GetDataLoggingSourceStringImage(s, labelSimulation.Font, Color.Red, Color.Yellow);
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormDataLoggingUserPreferenceWiz));
			this.labelSimulation = new Label();
			this.dataLoggingUserPreference = new DataLoggingUserPreference();
			this.SuspendLayout();
			// 
			// labelSimulation
			// 
			resources.ApplyResources(this.labelSimulation, "labelSimulation");
			this.labelSimulation.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Big;
			this.labelSimulation.FontStyle = FontStyle.Bold;
			this.labelSimulation.Name = "labelSimulation";
			// 
			// dataLoggingUserPreference
			// 
			resources.ApplyResources(this.dataLoggingUserPreference, "dataLoggingUserPreference");
			this.dataLoggingUserPreference.Name = "dataLoggingUserPreference";
			this.dataLoggingUserPreference.RemoveAlertPanel = true;
			// 
			// FormDataLoggingUserPreferenceWiz
			// 
			this.Controls.Add(this.labelSimulation);
			this.Controls.Add(this.dataLoggingUserPreference);
			this.Name = "FormDataLoggingUserPreferenceWiz";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);

		}
		#endregion
	}
}
