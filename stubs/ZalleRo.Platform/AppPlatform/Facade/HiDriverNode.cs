// Stand-in for the platform's programming interface driver: clients register, the driver sleeps and wakes up.
using System.Collections.Generic;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public class HiDriverNode : IHiDriverNode
	{
		private readonly List<object> _clients = new List<object>();

		public bool IsSleeping { get; private set; }
		public bool VerboseTrace { get; private set; }
		public int ClientCount { get { return _clients.Count; } }

		public void Register(object client)
		{
			if (!_clients.Contains(client))
				_clients.Add(client);
			IsSleeping = false;
		}

		public void Release(object client)
		{
			_clients.Remove(client);
		}

		public void Sleep()
		{
			IsSleeping = true;
		}

		public void Wakeup()
		{
			IsSleeping = false;
		}

		public void SetTraceLevelToVerbose(bool verbose)
		{
			VerboseTrace = verbose;
		}

		public bool IsDeviceConnected(FittingDevice device)
		{
			return !IsSleeping && SimulatedProgrammingInterface.IsConnected
				&& (device == FittingDevice.Both || device == FittingDevice.Automatic || (device & SimulatedProgrammingInterface.Device) != 0);
		}

		public BatteryLevel GetFitDevBatteryLevel(FittingDevice device)
		{
			if (!IsDeviceConnected(device))
				return BatteryLevel.NotSet;
			// Only the wireless devices and the NOAHlink run on a battery; the simulated ones are kept charged (a NOAHlink's
			// rechargeable cells at the level an upgrade needs).
			if ((device & FittingDevice.NoahLink) != 0)
				return BatteryLevel.FDRechargeable50;
			return (device & (FittingDevice.WFD | FittingDevice.Wireless | FittingDevice.WirelessDongle)) != 0 ? BatteryLevel.Full : BatteryLevel.NotSet;
		}
	}
}
