// Stand-in for the platform's component lookup.
using ZalleRo.AppFramework.Utils.ComponentManagement;

namespace ZalleRo.AppFramework
{
	public interface IComponentManagerBase
	{
		IComponent GetComponent(string componentName, string instanceName, object parameter, bool create);
	}
}
