// Stand-in for the facade's environment, kept in memory. Standalone unless the host sets a launcher.
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.Utils;

namespace ZalleRo.AppPlatform.Facade
{
	public class FacadeEnvironment : IEnvironment
	{
		public FacadeClientType ClientType { get; set; }
		public string ClientVersion { get; set; } = string.Empty;

		public ChinookLauncherType LauncherType
		{
			get { return ComponentManager.TheManager.GlobalBusinessStateManager.LauncherType; }
		}

		/// <summary>Wireless fitting is allowed unless the configuration switches it off.</summary>
		public bool IsWirelessFunctionalityAllowed()
		{
			return !string.Equals(ChinookConfig.GetValue("WirelessFunctionalityAllowed", "True"), "False", System.StringComparison.OrdinalIgnoreCase);
		}
	}
}
