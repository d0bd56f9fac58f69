/*
 * Dialog that edits the name and description of an existing snapshot node, or, when no node is
 * given, adds a new snapshot to the current history node. The constructor picks the mode from
 * whether a node was passed and fills the fields and caption to match. Cancel changes nothing,
 * because only the OK click handler writes.
 */
using System;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Name and description of a snapshot: OK takes a new snapshot of the current fitting, or
	/// renames the snapshot given to the constructor.
	/// </summary>
	public class FormSnapshot : FormDialogBase
	{
		#region Fields

		private readonly ISnapshotNode _snapshot;

		#endregion

		#region Controls

		private Label labelName;
		private TextBox textBoxName;
		private Label labelDescription;
		private TextBox textBoxDescription;
		private ZalleRo.AppPlatform.Gui.Button buttonOK;
		private ZalleRo.AppPlatform.Gui.Button buttonCancel;

		#endregion

		/// <summary>Takes a new snapshot.</summary>
		public FormSnapshot()
			: this(null)
		{
		}

		/// <summary>Renames an existing snapshot.</summary>
		public FormSnapshot(ISnapshotNode snapshot)
		{
			_snapshot = snapshot;
			InitializeComponent();
			if (_snapshot != null)
			{
				textBoxName.Text = _snapshot.Name;
				textBoxDescription.Text = _snapshot.Description;
				Text = GuiStrings.GetString("Caption.RenameSnapshot");
			}
			else
			{
				// A new snapshot is named by default after the current date and time, in the short
				// "g" pattern of the current culture.
				textBoxName.Text = DateTime.Now.ToString("g");
				Text = GuiStrings.GetString("Caption.AddSnapshot");
			}
		}

		#region Event handlers

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// The texts are written exactly as typed, including empty ones.
			if (_snapshot != null)
			{
				_snapshot.Name = textBoxName.Text;
				_snapshot.Description = textBoxDescription.Text;
			}
			else
			{
				// The snapshot goes to the history node held by CommonData, with name and
				// description exactly as typed.
				CommonData.HistoryNode.AddSnapshot(textBoxName.Text, textBoxDescription.Text);
			}
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.labelName = new Label();
			this.textBoxName = new TextBox();
			this.labelDescription = new Label();
			this.textBoxDescription = new TextBox();
			this.panelDialogButtons.SuspendLayout();
			this.SuspendLayout();
			//
			// panelDialogButtons
			//
			this.buttonOK = AddDialogButton("buttonOK", DialogResult.OK, "Text.OK");
			this.buttonCancel = AddDialogButton("buttonCancel", DialogResult.Cancel, "Text.Cancel");
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			//
			// labelName
			//
			this.labelName.Location = new System.Drawing.Point(12, 12);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(360, 20);
			this.labelName.Text = GuiStrings.GetString("Snapshot.Name");
			//
			// textBoxName
			//
			this.textBoxName.Location = new System.Drawing.Point(12, 34);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(360, 20);
			//
			// labelDescription
			//
			this.labelDescription.Location = new System.Drawing.Point(12, 64);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(360, 20);
			this.labelDescription.Text = GuiStrings.GetString("Snapshot.Description");
			//
			// textBoxDescription
			//
			this.textBoxDescription.Location = new System.Drawing.Point(12, 86);
			this.textBoxDescription.Multiline = true;
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.Size = new System.Drawing.Size(360, 60);
			//
			// FormSnapshot
			//
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(384, 200);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.textBoxDescription);
			this.Name = "FormSnapshot";
			this.StartPosition = FormStartPosition.CenterParent;
			this.panelDialogButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
