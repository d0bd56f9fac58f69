using System;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Fentanix.Models
{
	/// <summary>
	/// The fitting comment on the wizard's last page: shows the current client's comment and
	/// writes it back, undoably, when it has changed.
	/// </summary>
	public class WizFittingComment : UserControl
	{
		#region Controls

		private GroupBox groupBoxComment;
		private TextBox textBoxFittingComment;

		#endregion

		public WizFittingComment()
		{
			InitializeComponent();
		}

		#region Methods

		public void Initialize()
		{
			ICurrentPatient patient = FittingUtils.CurrentPatient;
			textBoxFittingComment.Text = patient != null ? patient.FittingComment : String.Empty;
			textBoxFittingComment.SelectionStart = textBoxFittingComment.Text.Length;
		}

		public void SetFocus()
		{
			textBoxFittingComment.Focus();
		}

		/// <summary>Stores the comment when it differs from the client's; an unchanged one adds no undo step.</summary>
		public void UpdateComment()
		{
			ICurrentPatient patient = FittingUtils.CurrentPatient;
			if (patient == null || patient.FittingComment == textBoxFittingComment.Text)
				return;
			using (CommonData.FacadeRoot.Command(Command.START_STOP_UNDO, Side.Both, true))
			{
				patient.FittingComment = textBoxFittingComment.Text;
			}
		}

		private void textBoxFittingComment_Leave(object sender, EventArgs e)
		{
			UpdateComment();
		}

		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.groupBoxComment = new GroupBox();
			this.textBoxFittingComment = new TextBox();
			this.groupBoxComment.SuspendLayout();
			this.SuspendLayout();
			//
			// groupBoxComment
			//
			this.groupBoxComment.Controls.Add(this.textBoxFittingComment);
			this.groupBoxComment.Dock = DockStyle.Fill;
			this.groupBoxComment.Name = "groupBoxComment";
			this.groupBoxComment.Text = GuiStrings.GetString("WizFittingComment.Caption");
			//
			// textBoxFittingComment
			//
			this.textBoxFittingComment.Dock = DockStyle.Fill;
			this.textBoxFittingComment.Multiline = true;
			this.textBoxFittingComment.ScrollBars = ScrollBars.Vertical;
			this.textBoxFittingComment.Name = "textBoxFittingComment";
			this.textBoxFittingComment.Leave += new EventHandler(this.textBoxFittingComment_Leave);
			//
			// WizFittingComment
			//
			this.Controls.Add(this.groupBoxComment);
			this.Name = "WizFittingComment";
			this.Size = new System.Drawing.Size(300, 150);
			this.groupBoxComment.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
