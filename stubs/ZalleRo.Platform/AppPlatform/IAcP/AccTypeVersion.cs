// Stand-in for the platform's accessory type and firmware version, with the update recommendation for it.
namespace ZalleRo.AppPlatform.IAcP
{
	public class AccTypeVersion
	{
		public AccTypeVersion(string type, string version, AcDPhysIf physIf, string serialNumber)
		{
			Type = type;
			Version = version;
			PhysIf = physIf;
			SerialNumber = serialNumber;
			AcPFirmwareUpdateRecommendation = AcPFirmwareUpdateRecommendation.UpToDate;
		}

		public string Type { get; private set; }
		public string Version { get; private set; }
		public AcDPhysIf PhysIf { get; private set; }
		public string SerialNumber { get; private set; }
		public AcPFirmwareUpdateRecommendation AcPFirmwareUpdateRecommendation { get; set; }

		public bool IsUpdateProposed()
		{
			return AcPFirmwareUpdateRecommendation == AcPFirmwareUpdateRecommendation.RecommendUpdate
				|| AcPFirmwareUpdateRecommendation == AcPFirmwareUpdateRecommendation.RequestUpdate;
		}

		public override string ToString()
		{
			return Type + " " + Version;
		}
	}
}
