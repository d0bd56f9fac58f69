/*
 * A dialog offering a linked or a global audiogram source. It opens centered, topmost and active,
 * and UseLinked reports the choice, which defaults to linked.
 */
using System;
using System.Resources;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix
{
	public partial class FormAudiogramSource : FormDialogBase
	{
		public FormAudiogramSource()
		{
			InitializeComponent();
			this.radioButtonLinked.Text = String.Format(this.radioButtonLinked.Text);
			this.radioButtonGlobal.Text = String.Format(this.radioButtonGlobal.Text);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			CenterToScreen();
			TopMost = true;
			Activate();
		}

		internal bool UseLinked
		{
			get { return radioButtonLinked.Checked; }
		}
	}
}
