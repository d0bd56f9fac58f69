using System;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix.Models
{
	/// <summary>
	/// The reports on the wizard's last page: a button that opens the reporting dialog, enabled
	/// while the print command can run.
	/// </summary>
	public class WizReportingPanel : UserControl
	{
		#region Controls

		private GroupBox groupBoxReports;
		private Label labelReports;
		private Button buttonPrint;

		#endregion

		public WizReportingPanel()
		{
			InitializeComponent();
		}

		#region Methods

		public void Initialize()
		{
			buttonPrint.Enabled = CommonData.AnyPatientSelected && CommonData.AnyHiSelected;
		}

		private void buttonPrint_Click(object sender, EventArgs e)
		{
			Commands.Execute(Commands.CmdPrint);
		}

		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.groupBoxReports = new GroupBox();
			this.labelReports = new Label();
			this.buttonPrint = new Button();
			this.groupBoxReports.SuspendLayout();
			this.SuspendLayout();
			//
			// groupBoxReports
			//
			this.groupBoxReports.Controls.Add(this.labelReports);
			this.groupBoxReports.Controls.Add(this.buttonPrint);
			this.groupBoxReports.Dock = DockStyle.Fill;
			this.groupBoxReports.Name = "groupBoxReports";
			this.groupBoxReports.Text = GuiStrings.GetString("WizReportingPanel.Caption");
			//
			// labelReports
			//
			this.labelReports.Dock = DockStyle.Fill;
			this.labelReports.Name = "labelReports";
			this.labelReports.Text = GuiStrings.GetString("WizReportingPanel.Text");
			//
			// buttonPrint
			//
			this.buttonPrint.Dock = DockStyle.Bottom;
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.Text = GuiStrings.GetString("WizReportingPanel.Print");
			this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);
			//
			// WizReportingPanel
			//
			this.Controls.Add(this.groupBoxReports);
			this.Name = "WizReportingPanel";
			this.Size = new System.Drawing.Size(300, 100);
			this.groupBoxReports.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
