// Stand-in for the platform's component (a loaded module that hands out its interfaces by name).
namespace ZalleRo.AppFramework.Utils.ComponentManagement
{
	public interface IComponent
	{
		string[] GetInterfaceNames();

		/// <summary>The interface of the component with that name.</summary>
		object GetInterface(string interfaceName);

		void Init();
		void Clear();
	}
}
