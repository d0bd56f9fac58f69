// Stand-in for the facade's undo/redo list: done commands up to CurrentCommandId, undone ones after it. After an
// undo or redo the GUI is told to reload the client's screens (and its dialogs, after an undo).
using System;
using System.Collections.Generic;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class CommandNode : ICommandNode
	{
		private readonly FacadeRoot _root;
		private readonly List<ICommand> _commands = new List<ICommand>();
		private int _current = -1;

		public CommandNode(FacadeRoot root)
		{
			_root = root;
			CheckHandledCommand = IsOwnCommand;
		}

		/// <summary>A command of this list is handled; its description names it.</summary>
		private bool IsOwnCommand(Guid guiSnapshotId, ref string description)
		{
			foreach (ICommand command in _commands)
			{
				ZalleRo.AppPlatform.GuiFramework.ICompositeCommand composite = command as ZalleRo.AppPlatform.GuiFramework.ICompositeCommand;
				if (composite != null && composite.GuiSnapshotId == guiSnapshotId)
				{
					description = command.Description;
					return true;
				}
			}
			return false;
		}

		public int CurrentCommandId
		{
			get { return _current; }
		}

		public ICommand[] Commands
		{
			get { return _commands.ToArray(); }
		}

		public CheckHandledCommandDelegate CheckHandledCommand { get; set; }
		public TakeGuiSnapshotDelegate TakeGuiSnapshot { get; set; }
		public RestoreGuiSnapshotDelegate PreRestoreGuiSnapshot { get; set; }
		public RestoreGuiSnapshotDelegate RestoreGuiSnapshot { get; set; }

		/// <summary>Adds a done command; the commands undone before are dropped.</summary>
		public void Add(ICommand command)
		{
			_commands.RemoveRange(_current + 1, _commands.Count - _current - 1);
			_commands.Add(command);
			_current = _commands.Count - 1;
		}

		public void UndoCommand()
		{
			if (_current < 0)
				return;
			_commands[_current].Undo();
			_current--;
			_root.FireEvent(this, new WorkflowEventArgs(WorkflowEventArgs.EAction.LastCommandUndone));
			_root.FireEvent(this, new WorkflowEventArgs(WorkflowEventArgs.EAction.ClientReload));
		}

		public void RedoCommand()
		{
			if (_current + 1 >= _commands.Count)
				return;
			_current++;
			_commands[_current].Redo();
			_root.FireEvent(this, new WorkflowEventArgs(WorkflowEventArgs.EAction.ClientReload));
		}

		public void DeleteCommands()
		{
			_commands.Clear();
			_current = -1;
		}

		/// <summary>Logs a command of the GUI; it is undone through its own ICommand members if it has them.</summary>
		public void LogCommand(object command)
		{
			ICommand undoable = command as ICommand;
			Add(undoable ?? new LoggedCommand(command));
		}

		private class LoggedCommand : ICommand
		{
			private readonly object _command;

			public LoggedCommand(object command)
			{
				_command = command;
			}

			public string Description
			{
				get { return _command != null ? _command.ToString() : string.Empty; }
			}

			public void Undo()
			{
			}

			public void Redo()
			{
			}
		}
	}
}
