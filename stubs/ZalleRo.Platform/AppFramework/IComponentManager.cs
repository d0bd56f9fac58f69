// Stand-in for the platform's component manager: components, settings and the global business state.
using ZalleRo.AppFramework.Utils.ComponentManagement;

namespace ZalleRo.AppFramework
{
	public interface IComponentManager : IComponentManagerBase
	{
		IConfigurationCollection ChinookSettings { get; }
		bool ComponentExists(string componentName);
		IComponent GetComponent(string componentName);
	}
}
