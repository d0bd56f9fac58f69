/*
 * Lists the description of each command in CommonData.CommandNode and selects the current one. The
 * list is filled when the form loads and rebuilt on Commands.UpdateUI until the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Modeless window with the fitting's command history (the undo list). The current command is
	/// marked; the list follows the history while the window is open.
	/// </summary>
	public class FormHistory : Form
	{
		#region Controls

		private ListBox listBoxCommands;

		#endregion

		public FormHistory()
		{
			InitializeComponent();
		}

		#region Overrides

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			UpdateList();
			// The handler is added after the first fill, and OnClosed removes it, so a closed form
			// stops receiving updates.
			Commands.UpdateUI += Commands_UpdateUI;
		}

		protected override void OnClosed(EventArgs e)
		{
			Commands.UpdateUI -= Commands_UpdateUI;
			base.OnClosed(e);
		}

		#endregion

		#region Methods

		private void UpdateList()
		{
			ICommandNode commandNode = CommonData.CommandNode;
			ICommand[] commands = commandNode != null ? commandNode.Commands : new ICommand[0];
			listBoxCommands.BeginUpdate();
			listBoxCommands.Items.Clear();
			foreach (ICommand command in commands)
				listBoxCommands.Items.Add(command.Description ?? String.Empty);
			int current = commandNode != null ? commandNode.CurrentCommandId : -1;
			// A current id outside the list, or a missing command node, leaves nothing selected.
			listBoxCommands.SelectedIndex = current >= 0 && current < listBoxCommands.Items.Count ? current : -1;
			listBoxCommands.EndUpdate();
		}

		private void Commands_UpdateUI(object sender, EventArgs e)
		{
			// The list is rebuilt only when the count or the current command differs from what is
			// shown, so not every update refills it.
			if (listBoxCommands.Items.Count != CommonData.CommandNode.Commands.Length
				|| listBoxCommands.SelectedIndex != CommonData.CommandNode.CurrentCommandId)
				UpdateList();
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.listBoxCommands = new ListBox();
			this.SuspendLayout();
			//
			// listBoxCommands
			//
			this.listBoxCommands.Dock = DockStyle.Fill;
			this.listBoxCommands.IntegralHeight = false;
			this.listBoxCommands.Name = "listBoxCommands";
			this.listBoxCommands.SelectionMode = SelectionMode.One;
			//
			// FormHistory
			//
			this.ClientSize = new Size(320, 400);
			this.Controls.Add(this.listBoxCommands);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.Name = "FormHistory";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = GuiStrings.GetString("Caption.History");
			this.ResumeLayout(false);
		}

		#endregion
	}
}
