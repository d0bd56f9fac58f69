// Stand-in for the platform's link to an accessory found on an accessory interface.
namespace ZalleRo.AppPlatform
{
	public class AcDAccessoryLinkId
	{
		public AcDAccessoryLinkId(string type, string version, AcDPhysIf physIf, string serialNumber)
		{
			Type = type;
			Version = version;
			PhysIf = physIf;
			SerialNumber = serialNumber;
		}

		public string Type { get; private set; }
		public string Version { get; private set; }
		public AcDPhysIf PhysIf { get; private set; }
		public string SerialNumber { get; private set; }
		public string UniqueId { get { return Type + ":" + SerialNumber; } }
	}
}
