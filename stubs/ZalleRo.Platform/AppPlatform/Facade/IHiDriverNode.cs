// Stand-in for the platform's hearing instrument driver node: the programming interface driver.
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Facade
{
	public interface IHiDriverNode
	{
		bool IsSleeping { get; }
		void Register(object client);
		void Release(object client);
		void Sleep();
		void Wakeup();
		void SetTraceLevelToVerbose(bool verbose);
		bool IsDeviceConnected(FittingDevice device);
		BatteryLevel GetFitDevBatteryLevel(FittingDevice device);
	}
}
