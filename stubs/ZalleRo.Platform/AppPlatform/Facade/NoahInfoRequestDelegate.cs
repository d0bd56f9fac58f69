// Stand-in for the request to Noah for its version and the module's state.
namespace ZalleRo.AppPlatform.Facade
{
	public delegate void NoahInfoRequestDelegate(NoahInfoRequestArgs args);
}
