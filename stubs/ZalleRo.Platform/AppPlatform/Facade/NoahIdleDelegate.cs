// Stand-in for Noah's idle callback.
namespace ZalleRo.AppPlatform.Facade
{
	public delegate void NoahIdleDelegate(NoahIdleArgs args);
}
