// Stand-in for the facade's undo/redo list and the GUI's snapshot callbacks around it.
using System;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.AppPlatform.Facade
{
	public delegate bool CheckHandledCommandDelegate(Guid guiSnapshotId, ref string description);

	public delegate void TakeGuiSnapshotDelegate(Command key, ICompositeCommand composite);

	public delegate void RestoreGuiSnapshotDelegate(Guid guiSnapshotId, bool undo);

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
