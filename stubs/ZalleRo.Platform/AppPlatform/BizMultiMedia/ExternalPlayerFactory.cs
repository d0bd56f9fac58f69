// Stand-in for the platform's factory of players on external audio devices (none are attached here).
namespace ZalleRo.AppPlatform.BizMultiMedia
{
	public class ExternalPlayerFactory
	{
	}
}
