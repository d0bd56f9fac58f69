/*
 * Shows the selected client's name, number and birth date. It hooks the static ClientTools events
 * while its handle exists and redraws its labels through UpdateClient on every change or update of
 * the selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Fentanix.IpfgForms.ClientData
{
	/// <summary>
	/// The selected client at a glance: name, client number and date of birth. It follows the
	/// selection and the client's updates.
	/// </summary>
	public class CurrentClient : UserControl
	{
		#region Controls

		private Panel panel;
		private Label labelName;
		private Label labelDetails;

		#endregion

		public CurrentClient()
		{
			InitializeComponent();
		}

		#region Properties

		public Color PanelBackColor
		{
			get { return panel.BackColor; }
			set { panel.BackColor = value; }
		}

		#endregion

		#region Overrides

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// Both events share one handler; the direct UpdateClient call fills the labels for the
			// client already selected when the handle is created.
			ClientTools.SelectedPatientChanged += ClientTools_SelectedPatientChanged;
			ClientTools.SelectedPatientUpdated += ClientTools_SelectedPatientChanged;
			UpdateClient();
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			// Static events would otherwise keep this control alive and call into it after its
			// handle is gone.
			ClientTools.SelectedPatientChanged -= ClientTools_SelectedPatientChanged;
			ClientTools.SelectedPatientUpdated -= ClientTools_SelectedPatientChanged;
			base.OnHandleDestroyed(e);
		}

		#endregion

		#region Methods

		private void UpdateClient()
		{
			ICurrentPatient patient = ClientTools.HasPatientSelected ? FittingUtils.CurrentPatient : null;
			IPersonalData data = patient != null ? patient.GetPersonalData() : null;
			// No selected client and a client without personal data both show the placeholder
			// text.
			if (data == null)
			{
				labelName.Text = GuiStrings.GetString("Text.NoClientSelected");
				labelDetails.Text = String.Empty;
				return;
			}
			// Trim drops the joining space when a name part is empty, so "" and "Smith" give
			// "Smith".
			labelName.Text = (data.FirstName + " " + data.LastName).Trim();
			// A birth date of DateTime.MinValue counts as unknown and leaves the second line
			// blank.
			labelDetails.Text = data.PatientNumber + Environment.NewLine
				+ (data.BirthDate == DateTime.MinValue ? String.Empty : data.BirthDate.ToShortDateString());
		}

		private void ClientTools_SelectedPatientChanged(object sender, EventArgs e)
		{
			UpdateClient();
		}

		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.panel = new Panel();
			this.labelName = new Label();
			this.labelDetails = new Label();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			//
			// panel
			//
			this.panel.Controls.Add(this.labelDetails);
			this.panel.Controls.Add(this.labelName);
			this.panel.Dock = DockStyle.Fill;
			this.panel.Name = "panel";
			this.panel.Padding = new Padding(6);
			//
			// labelName
			//
			this.labelName.Dock = DockStyle.Top;
			this.labelName.Font = new Font(Control.DefaultFont, FontStyle.Bold);
			this.labelName.Height = 22;
			this.labelName.Name = "labelName";
			//
			// labelDetails
			//
			this.labelDetails.Dock = DockStyle.Fill;
			this.labelDetails.Name = "labelDetails";
			//
			// CurrentClient
			//
			this.Controls.Add(this.panel);
			this.Name = "CurrentClient";
			this.Size = new Size(220, 80);
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
