// Stand-in for the platform's groups of preferences.
namespace ZalleRo.AppPlatform
{
	public enum FittingPreferenceTopic
	{
		FittingPreferences
	}
}
