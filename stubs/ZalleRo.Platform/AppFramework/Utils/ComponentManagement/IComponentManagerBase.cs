// Stand-in for the platform's component lookup.
namespace ZalleRo.AppFramework.Utils.ComponentManagement
{
	public interface IComponentManagerBase
	{
		IComponent GetComponent(string componentName, string instanceName, object parameter, bool create);
	}
}
