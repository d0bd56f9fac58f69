// Stand-in for the platform's link to an accessory found on an accessory interface.
namespace ZalleRo.AppPlatform
{
	public class AcDAccessoryLinkId
	{
		public AcDAccessoryLinkId(IAcP.AccTypeVersion typeVersion)
		{
			TypeVersion = typeVersion;
			Type = typeVersion.Type;
			Version = typeVersion.Version;
			PhysIf = typeVersion.PhysIf;
			SerialNumber = typeVersion.SerialNumber;
		}

		public AcDAccessoryLinkId(string type, string version, AcDPhysIf physIf, string serialNumber)
		{
			TypeVersion = new IAcP.AccTypeVersion(type, version, physIf, serialNumber);
			Type = type;
			Version = version;
			PhysIf = physIf;
			SerialNumber = serialNumber;
		}

		public IAcP.AccTypeVersion TypeVersion { get; private set; }
		public string Type { get; private set; }
		public string Version { get; private set; }
		public AcDPhysIf PhysIf { get; private set; }
		public string SerialNumber { get; private set; }
		public string UniqueId { get { return Type + ":" + SerialNumber; } }
	}
}
