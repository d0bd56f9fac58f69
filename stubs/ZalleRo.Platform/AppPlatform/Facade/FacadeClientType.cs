// Stand-in for the kind of client that uses the facade.
namespace ZalleRo.AppPlatform.Facade
{
	public enum FacadeClientType
	{
		Undefined,
		Gui,
		iPFG
	}
}
