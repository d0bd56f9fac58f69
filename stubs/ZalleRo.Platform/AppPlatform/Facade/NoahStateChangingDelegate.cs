// Stand-in for Noah's request to show, hide or wake the module.
namespace ZalleRo.AppPlatform.Facade
{
	public delegate void NoahStateChangingDelegate(NoahStateChangingArgs args);
}
