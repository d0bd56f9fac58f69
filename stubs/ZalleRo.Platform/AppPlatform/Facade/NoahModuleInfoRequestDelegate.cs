// Stand-in for the request to Noah whether another module is installed.
namespace ZalleRo.AppPlatform.Facade
{
	public delegate void NoahModuleInfoRequestDelegate(NoahModuleInfoRequestArgs args);
}
