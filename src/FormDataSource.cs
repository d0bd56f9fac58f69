/*
 * A dialog with a check box for each side. The constructor ticks and enables only the sides in the
 * workflow arguments, and Side reads the ticks back once the dialog has closed.
 */
using System;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Asks, for each side of the workflow, whether the audiological data stored in the instrument
	/// replaces the client's data. Side holds the sides whose box is ticked when OK is pressed.
	/// </summary>
	public class FormDataSource : FormDialogBase
	{
		#region Fields

		private readonly Side _sides;

		#endregion

		#region Controls

		private Label labelMessage;
		private CheckBox checkBoxLeft;
		private CheckBox checkBoxRight;
		private ZalleRo.AppPlatform.Gui.Button buttonOK;
		private ZalleRo.AppPlatform.Gui.Button buttonCancel;

		#endregion

		public FormDataSource(WorkflowEventArgs args)
		{
			_sides = args.Side;
			InitializeComponent();
			// A side that is missing from the arguments stays unticked and disabled, so it cannot
			// be chosen.
			checkBoxLeft.Checked = checkBoxLeft.Enabled = _sides.Contains(Side.Left);
			checkBoxRight.Checked = checkBoxRight.Enabled = _sides.Contains(Side.Right);
		}

		#region Properties

		/// <summary>The sides whose data is taken from the instrument.</summary>
		public Side Side
		{
			// Left comes first and right second in the array.
			get { return new Side(new bool[] { checkBoxLeft.Checked, checkBoxRight.Checked }); }
		}

		#endregion

		#region Event handlers

		private void checkBox_CheckedChanged(object sender, EventArgs e)
		{
			// Runs on every tick change and disables OK while neither box is ticked.
			buttonOK.Enabled = checkBoxLeft.Checked || checkBoxRight.Checked;
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.labelMessage = new Label();
			this.checkBoxLeft = new CheckBox();
			this.checkBoxRight = new CheckBox();
			this.panelDialogButtons.SuspendLayout();
			this.SuspendLayout();
			//
			// panelDialogButtons
			//
			this.buttonOK = AddDialogButton("buttonOK", DialogResult.OK, "Text.OK");
			this.buttonCancel = AddDialogButton("buttonCancel", DialogResult.Cancel, "Text.Cancel");
			//
			// labelMessage
			//
			this.labelMessage.Location = new System.Drawing.Point(12, 12);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(376, 48);
			this.labelMessage.Text = GuiStrings.GetString("Msg.DataSource");
			//
			// checkBoxLeft
			//
			this.checkBoxLeft.Location = new System.Drawing.Point(12, 68);
			this.checkBoxLeft.Name = "checkBoxLeft";
			this.checkBoxLeft.Size = new System.Drawing.Size(376, 20);
			this.checkBoxLeft.Text = GuiStrings.GetString("Side.Left");
			this.checkBoxLeft.CheckedChanged += new EventHandler(this.checkBox_CheckedChanged);
			//
			// checkBoxRight
			//
			this.checkBoxRight.Location = new System.Drawing.Point(12, 92);
			this.checkBoxRight.Name = "checkBoxRight";
			this.checkBoxRight.Size = new System.Drawing.Size(376, 20);
			this.checkBoxRight.Text = GuiStrings.GetString("Side.Right");
			this.checkBoxRight.CheckedChanged += new EventHandler(this.checkBox_CheckedChanged);
			//
			// FormDataSource
			//
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(400, 170);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.checkBoxLeft);
			this.Controls.Add(this.checkBoxRight);
			this.Name = "FormDataSource";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = GuiStrings.GetString("Caption.DataSource");
			this.panelDialogButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
