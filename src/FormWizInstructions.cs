/*
 * Tool window that shows the wizard's current step title and instructions. It reads them from the
 * navigation object when it is built, and again whenever that object raises InstructionsChanged.
 * It unsubscribes on close, so the navigation stops calling into the closed window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Small window beside the wizard with the current step's title and instructions; it follows
	/// the navigation while it is open.
	/// </summary>
	public class FormWizInstructions : Form
	{
		#region Fields

		private readonly WizNavigation _wizNavigation;

		#endregion

		#region Controls

		private Label labelTitle;
		private Label labelInstructions;

		#endregion

		public FormWizInstructions(WizNavigation wizNavigation)
		{
			_wizNavigation = wizNavigation;
			InitializeComponent();
			UpdateInstructions();
			_wizNavigation.InstructionsChanged += new EventHandler(wizNavigation_InstructionsChanged);
		}

		#region Methods

		private void UpdateInstructions()
		{
			// Expects at least two entries: index 0 is the title and index 1 the instruction text.
			string[] lines = _wizNavigation.CurrentInstructions;
			labelTitle.Text = lines[0];
			labelInstructions.Text = lines[1];
		}

		private void wizNavigation_InstructionsChanged(object sender, EventArgs e)
		{
			UpdateInstructions();
		}

		protected override void OnClosed(EventArgs e)
		{
			// A new delegate with the same target and method compares equal, so this removes the
			// handler added in the constructor.
			_wizNavigation.InstructionsChanged -= new EventHandler(wizNavigation_InstructionsChanged);
			base.OnClosed(e);
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.labelTitle = new Label();
			this.labelInstructions = new Label();
			this.SuspendLayout();
			//
			// labelTitle
			//
			this.labelTitle.Dock = DockStyle.Top;
			this.labelTitle.Font = new Font(Control.DefaultFont, FontStyle.Bold);
			this.labelTitle.Height = 32;
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Padding = new Padding(8, 8, 8, 0);
			//
			// labelInstructions
			//
			this.labelInstructions.Dock = DockStyle.Fill;
			this.labelInstructions.Name = "labelInstructions";
			this.labelInstructions.Padding = new Padding(8);
			//
			// FormWizInstructions
			//
			this.ClientSize = new Size(260, 320);
			this.Controls.Add(this.labelInstructions);
			this.Controls.Add(this.labelTitle);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.Name = "FormWizInstructions";
			this.ShowInTaskbar = false;
			this.Text = GuiStrings.GetString("Caption.WizInstructions");
			this.ResumeLayout(false);
		}

		#endregion
	}
}
