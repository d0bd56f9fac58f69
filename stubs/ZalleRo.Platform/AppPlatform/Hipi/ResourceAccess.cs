// Stand-in for the platform's access to the instrument interface's resources: its settings ("Hip" configuration).
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Hipi
{
	public class ResourceAccess
	{
		private static readonly ResourceAccess _instance = new ResourceAccess();

		private ResourceAccess()
		{
		}

		public static ResourceAccess Instance
		{
			get { return _instance; }
		}

		/// <summary>The instrument interface's settings, stored by the configuration manager.</summary>
		public IConfigurationCollection HipConfiguration
		{
			get { return ConfigurationManager.Instance.GetConfiguration("Hip"); }
		}
	}
}
