// Stand-in for the platform's component (a loaded module that hands out its interfaces by name).
namespace ZalleRo.AppFramework.Utils.ComponentManagement
{
	public interface IComponent
	{
		string Name { get; }

		/// <summary>The interface of the component with that full name, or null if it has none.</summary>
		object GetInterface(string interfaceName);
	}
}
