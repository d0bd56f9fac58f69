using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// The outcome assessment: the client's needs (COSI) with the degree of change and final
	/// ability answered after the fitting. Hosts FormCosi and passes its life cycle on to it.
	/// </summary>
	public class FormOutcome : FormBase
	{
		#region Controls

		private FormCosi formCosi;

		#endregion

		public FormOutcome()
		{
			InitializeComponent();
		}

		#region Overrides

		protected override void OnOpening(EventArgs e)
		{
			base.OnOpening(e);
			formCosi.Open();
		}

		protected override void OnReloading(EventArgs e)
		{
			base.OnReloading(e);
			formCosi.Reload();
		}

		protected override void OnUpdatingData(UpdateEventArgs e)
		{
			base.OnUpdatingData(e);
			formCosi.UpdateData(e);
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			formCosi.Close();
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.formCosi = new FormCosi();
			this.SuspendLayout();
			//
			// formCosi
			//
			this.formCosi.CanCache = false;
			this.formCosi.Dock = DockStyle.Fill;
			this.formCosi.Name = "formCosi";
			this.formCosi.Navigator = null;
			//
			// FormOutcome
			//
			this.Controls.Add(this.formCosi);
			this.Name = "FormOutcome";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
