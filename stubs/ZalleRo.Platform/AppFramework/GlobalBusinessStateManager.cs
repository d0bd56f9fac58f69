// Stand-in for the platform's global business state (how the application was launched).
namespace ZalleRo.AppFramework
{
	public class GlobalBusinessStateManager
	{
		private ChinookLauncherType _launcherType = ChinookLauncherType.Standalone;

		public ChinookLauncherType LauncherType
		{
			get { return _launcherType; }
			set { _launcherType = value; }
		}
	}
}
