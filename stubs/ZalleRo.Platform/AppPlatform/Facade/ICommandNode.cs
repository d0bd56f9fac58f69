// Stand-in for the facade's undo/redo list.
namespace ZalleRo.AppPlatform.Facade
{
	public interface ICommandNode
	{
		/// <summary>Index of the last done command, -1 when there is none.</summary>
		int CurrentCommandId { get; }
		ICommand[] Commands { get; }
		CheckHandledCommandDelegate CheckHandledCommand { get; set; }
		void UndoCommand();
		void RedoCommand();
		void DeleteCommands();
		void LogCommand(object command);
	}
}
