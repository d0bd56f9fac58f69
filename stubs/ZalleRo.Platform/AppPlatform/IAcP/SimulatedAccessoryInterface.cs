// Stand-in for the accessory interface (infrared, Bluetooth, the module's own) and the accessories within its
// reach: by default one MyPilot, in reach over infrared and the module's interface, for which a newer firmware is available; the host
// (or a test) connects more simulated accessories, whose newest available firmware it also sets.
using System.Collections.Generic;

namespace ZalleRo.AppPlatform.IAcP
{
	public static class SimulatedAccessoryInterface
	{
		private static readonly List<AcPAccessory> _connected = new List<AcPAccessory>
		{
			new AcPAccessory(new AccTypeVersion("MyPilot", "1.0", AcDPhysIf.AcDIrDA | AcDPhysIf.FENTANIX, "MP0000001"))
		};
		private static readonly Dictionary<string, string> _newestFirmware = new Dictionary<string, string> { { "MyPilot", "1.1" } };

		public static IList<AcPAccessory> Connected { get { return _connected; } }

		public static AcPAccessory Connect(string type, string version, string serialNumber)
		{
			AcPAccessory accessory = new AcPAccessory(new AccTypeVersion(type, version, AcDPhysIf.AcDIrDA, serialNumber));
			_connected.Add(accessory);
			return accessory;
		}

		public static void SetNewestFirmware(string type, string version)
		{
			_newestFirmware[type] = version;
		}

		public static string NewestFirmware(string type)
		{
			string version;
			return _newestFirmware.TryGetValue(type, out version) ? version : null;
		}

		public static AcPAccessory Find(string uniqueId)
		{
			foreach (AcPAccessory accessory in _connected)
				if (new AcPAccessoryLinkId(accessory.TypeId).UniqueId == uniqueId)
					return accessory;
			return null;
		}
	}
}
