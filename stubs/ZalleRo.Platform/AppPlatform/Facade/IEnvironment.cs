// Stand-in for the facade's environment: who uses it and how it was launched.
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Facade
{
	public interface IEnvironment
	{
		FacadeClientType ClientType { get; set; }
		string ClientVersion { get; set; }
		ChinookLauncherType LauncherType { get; }
		bool IsWirelessFunctionalityAllowed();
	}
}
