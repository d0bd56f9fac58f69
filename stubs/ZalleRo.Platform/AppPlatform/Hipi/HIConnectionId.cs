// Stand-in for the platform's connection ids of the instruments on a programming interface.
namespace ZalleRo.AppPlatform.Hipi
{
	public enum HIConnectionId
	{
		None,
		Left,
		Right,
	}
}
