// Stand-in for a simulated wireless fitting device.
namespace ZalleRo.AppPlatform.PropertyProgram
{
	public class WirelessFittingDevice : IWirelessFittingDevice
	{
		public WirelessFittingDevice(string uniqueId, string currentVersion, int batteryLevel)
		{
			UniqueId = uniqueId;
			CurrentVersion = currentVersion;
			BatteryLevel = batteryLevel;
		}

		public string UniqueId { get; private set; }
		public string Type { get { return "WFD"; } }
		public string CurrentVersion { get; private set; }
		public int BatteryLevel { get; set; }
	}
}
