// Stand-in for the arguments of Noah's idle callback.
namespace ZalleRo.AppPlatform.Facade
{
	public class NoahIdleArgs
	{
	}
}
