// Stand-in for the platform's factory of the components of one module.
namespace ZalleRo.AppFramework.Utils.ComponentManagement
{
	public interface IComponentFactory
	{
		ComponentCategory Category { get; }

		/// <summary>The implementor hints the factory creates components for.</summary>
		string[] GetSupportedImplementors();
		IComponent CreateComponent(string instanceName, string implementorHint, object creationData);
	}
}
