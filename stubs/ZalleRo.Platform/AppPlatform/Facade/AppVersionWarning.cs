// Stand-in for the warning that a client was fitted with a newer application version.
namespace ZalleRo.AppPlatform.Facade
{
	public class AppVersionWarning : Warning
	{
		public AppVersionWarning(string id, string appVersion)
			: base(id)
		{
			AppVersion = appVersion;
		}

		public string AppVersion { get; private set; }
	}
}
