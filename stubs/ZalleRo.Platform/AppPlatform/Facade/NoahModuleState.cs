// Stand-in for the state of this module's registration in Noah.
namespace ZalleRo.AppPlatform.Facade
{
	public enum NoahModuleState
	{
		NotInstalled,
		Installed,
		Registered
	}
}
