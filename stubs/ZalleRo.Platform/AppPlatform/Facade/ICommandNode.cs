// Stand-in for the facade's undo/redo list and the GUI's snapshot callbacks around it.

namespace ZalleRo.AppPlatform.Facade
{
	public interface ICommandNode
	{
		/// <summary>Index of the last done command, -1 when there is none.</summary>
		int CurrentCommandId { get; }
		ICommand[] Commands { get; }
		CheckHandledCommandDelegate CheckHandledCommand { get; set; }
		TakeGuiSnapshotDelegate TakeGuiSnapshot { get; set; }
		RestoreGuiSnapshotDelegate PreRestoreGuiSnapshot { get; set; }
		RestoreGuiSnapshotDelegate RestoreGuiSnapshot { get; set; }
		void UndoCommand();
		void RedoCommand();
		void DeleteCommands();
		void LogCommand(object command);
	}
}
