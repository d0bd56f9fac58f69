// Stand-in for the platform's model of the wireless fitting devices. The devices plugged in by USB are the
// simulated ones the host sets (none by default); a device detected by USB is paired, selecting one makes it
// the device in use. A wireless search finds the simulated devices in range (one by default).
using System.Collections.Generic;

namespace ZalleRo.AppPlatform.PropertyProgram
{
	public class PropertyProgramModel : IPropertyProgramModel
	{
		private static readonly List<WirelessFittingDevice> _plugged = new List<WirelessFittingDevice>();
		private static readonly List<WirelessFittingDevice> _inRange = new List<WirelessFittingDevice> { new WirelessFittingDevice("WFD0000001", "1.0", 100) };
		private readonly List<IWirelessFittingDevice> _paired = new List<IWirelessFittingDevice>();
		private IWirelessFittingDevice _selected;

		/// <summary>The wireless fitting devices connected by USB to this machine (simulated).</summary>
		public static IList<WirelessFittingDevice> PluggedDevices { get { return _plugged; } }

		/// <summary>The wireless fitting devices in radio range of this machine (simulated).</summary>
		public static IList<WirelessFittingDevice> DevicesInRange { get { return _inRange; } }

		public PhysicalInterfaceSet SupportedPhysicalInterfaces { get { return new PhysicalInterfaceSet(PhysicalInterface.USB | PhysicalInterface.Bluetooth | PhysicalInterface.WFD); } }

		public IWirelessFittingDevice[] DetectFittingDevices(PhysicalInterface physicalInterface)
		{
			List<IWirelessFittingDevice> found = new List<IWirelessFittingDevice>();
			if (physicalInterface == PhysicalInterface.Bluetooth || physicalInterface == PhysicalInterface.WFD)
				found.AddRange(_inRange);
			else
				foreach (WirelessFittingDevice device in _plugged) {
					found.Add(device);
					if (!_paired.Exists(p => p.UniqueId == device.UniqueId))
						_paired.Add(device);
				}
			return found.ToArray();
		}

		public IWirelessFittingDevice[] GetAllPairedBTFittingDevices()
		{
			return _paired.ToArray();
		}

		public IWirelessFittingDevice GetSelectedWirelessFittingDevice(PhysicalInterface physicalInterface)
		{
			return _selected;
		}

		public void SelectWirelessFittingDevice(IWirelessFittingDevice device)
		{
			_selected = device;
			if (device != null && !_paired.Exists(p => p.UniqueId == device.UniqueId))
				_paired.Add(device);
		}

		public void ClearSelectedWirelessFittingDevice(PhysicalInterface physicalInterface)
		{
			_selected = null;
		}

		public void AddToPairedBTFittingDevices(IWirelessFittingDevice[] devices)
		{
			foreach (IWirelessFittingDevice device in devices ?? new IWirelessFittingDevice[0])
				if (device != null && !_paired.Exists(p => p.UniqueId == device.UniqueId))
					_paired.Add(device);
		}

		public void ClearPairedBTFittingDevice(IWirelessFittingDevice device)
		{
			if (device == null)
				return;
			_paired.RemoveAll(p => p.UniqueId == device.UniqueId);
			if (_selected != null && _selected.UniqueId == device.UniqueId)
				_selected = null;
		}
	}
}
