// Stand-in for the platform's programming interface driver: clients register, the driver sleeps and wakes up; the
// wired device and a paired, selected wireless fitting device are connected.
using System.Collections.Generic;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.PropertyProgram;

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
				&& (device == FittingDevice.Both || device == FittingDevice.Automatic || (device & SimulatedProgrammingInterface.Device) != 0
					|| ((device & FittingDevice.WFD) != 0 && SimulatedProgrammingInterface.SelectedWfd != null));
		}

		public BatteryLevel GetFitDevBatteryLevel(FittingDevice device)
		{
			if (!IsDeviceConnected(device))
				return BatteryLevel.NotSet;
			// Only the wireless devices and the NOAHlink run on a battery; the simulated ones are kept charged (a NOAHlink's
			// rechargeable cells at the level an upgrade needs).
			if ((device & FittingDevice.NoahLink) != 0)
				return BatteryLevel.FDRechargeable50;
			// A paired wireless fitting device reports its own charge (in per cent).
			IWirelessFittingDevice wfd = SimulatedProgrammingInterface.SelectedWfd;
			if ((device & FittingDevice.WFD) != 0 && wfd != null)
				return wfd.BatteryLevel > 66 ? BatteryLevel.Full : wfd.BatteryLevel > 33 ? BatteryLevel.Medium : wfd.BatteryLevel > 10 ? BatteryLevel.VeryLow : BatteryLevel.Empty;
			return (device & (FittingDevice.WFD | FittingDevice.Wireless | FittingDevice.WirelessDongle)) != 0 ? BatteryLevel.Full : BatteryLevel.NotSet;
		}
	}
}
