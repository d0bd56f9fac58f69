// Stand-in for the platform's wireless fitting device (the programming interface worn by the client).
namespace ZalleRo.AppPlatform.PropertyProgram
{
	public interface IWirelessFittingDevice
	{
		string UniqueId { get; }
		string Type { get; }
		string CurrentVersion { get; }
		int BatteryLevel { get; }
	}
}
