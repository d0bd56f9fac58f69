// Stand-in for an entry of the facade's undo list.
namespace ZalleRo.AppPlatform.Facade
{
	public interface ICommand
	{
		string Description { get; }
		void Undo();
		void Redo();
	}
}
