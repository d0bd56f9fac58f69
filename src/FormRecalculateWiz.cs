/*
 * Runs a recalculation without offering choices. Before showing the dialog, the caller sets the
 * side, program and reset flags through the IFormRecalculate properties. The OK click copies them
 * into one Recalculation, runs it under a wait cursor and a recalculate command scope, then
 * applies the program manager's changes. The Cancel click runs only a target recalculation inside
 * the same kind of command scope.
 */
using System;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// The wizard's recalculation: asks once and recalculates the chosen programs of the given
	/// sides with the options set by the caller. Cancel recalculates the targets only, as the
	/// standard dialog does.
	/// </summary>
	public class FormRecalculateWiz : FormDialogBase, IFormRecalculate
	{
		#region Fields

		/// <summary>
		/// Both is used when the caller never sets Sides.
		/// </summary>
		private Side _sides = Side.Both;
		private ushort _programId;
		private bool _resetHI;
		private bool _resetProgramOptions;
		private bool _resetFineTuning;
		private bool _resetFeedbackThreshold;
		private bool _extendedRangeEnabled;

		#endregion

		#region Controls

		private Label labelMessage;
		private ZalleRo.AppPlatform.Gui.Button buttonOK;
		private ZalleRo.AppPlatform.Gui.Button buttonCancel;

		#endregion

		public FormRecalculateWiz()
		{
			InitializeComponent();
		}

		#region IFormRecalculate

		public Side Sides
		{
			get { return _sides; }
			set { _sides = value; }
		}

		public ushort ProgramID
		{
			get { return _programId; }
			set { _programId = value; }
		}

		public bool ResetHI
		{
			get { return _resetHI; }
			set { _resetHI = value; }
		}

		public bool ResetProgramOptions
		{
			get { return _resetProgramOptions; }
			set { _resetProgramOptions = value; }
		}

		public bool ResetFineTuning
		{
			get { return _resetFineTuning; }
			set { _resetFineTuning = value; }
		}

		public bool ResetFeedbackThreshold
		{
			get { return _resetFeedbackThreshold; }
			set { _resetFeedbackThreshold = value; }
		}

		public bool ExtendedRangeEnabled
		{
			get { return _extendedRangeEnabled; }
			set { _extendedRangeEnabled = value; }
		}

		#endregion

		#region Event handlers

		private void buttonOK_Click(object sender, EventArgs e)
		{
			Recalculation recalculation = new Recalculation();
			recalculation.side = _sides;
			recalculation.ProgramID = _programId;
			recalculation.ResetHi = _resetHI;
			recalculation.ResetFeedbackThreshold = _resetFeedbackThreshold;
			recalculation.ResetFineTuning = _resetFineTuning;
			recalculation.ResetProgramOptions = _resetProgramOptions;

			// Both using blocks dispose in reverse order when the block ends, even if Recalculate
			// or ApplyChanges throws, so the cursor and the command always close.
			using (AppCursor.Wait())
			using (CommonData.FacadeRoot.Command(ZalleRo.AppFramework.GUIResource.Command.MenuGeneralRecalculate, recalculation.side, true))
			{
				CommonData.RecalcNode.Recalculate(recalculation);
				FittingUtils.CurrentPatient.ProgramManagerNode.ApplyChanges();
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// Side.Both is fixed here, so the targets of both sides are recalculated whatever
			// Sides holds.
			using (CommonData.FacadeRoot.Command(ZalleRo.AppFramework.GUIResource.Command.MenuGeneralRecalculate, Side.Both, true))
			{
				CommonData.RecalcNode.RecalculateTarget();
			}
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// SetChildIndex moves the label to the front, so it is docked last and fills only the
		/// space the other docked controls leave.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelMessage = new Label();
			this.panelDialogButtons.SuspendLayout();
			this.SuspendLayout();
			//
			// panelDialogButtons
			//
			this.buttonOK = AddDialogButton("buttonOK", DialogResult.OK, "Text.OK");
			this.buttonCancel = AddDialogButton("buttonCancel", DialogResult.Cancel, "Text.Cancel");
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			//
			// labelMessage
			//
			this.labelMessage.Dock = DockStyle.Fill;
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Padding = new Padding(12);
			this.labelMessage.Text = GuiStrings.GetString("Msg.RecalculateWiz");
			//
			// FormRecalculateWiz
			//
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(400, 160);
			this.Controls.Add(this.labelMessage);
			this.Name = "FormRecalculateWiz";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = GuiStrings.GetString("Caption.Recalculate");
			this.Controls.SetChildIndex(this.labelMessage, 0);
			this.panelDialogButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
