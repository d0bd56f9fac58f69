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

		/// <summary>Versions of one type compare by their numbers ("1.10" is newer than "1.9").</summary>
		public static bool operator <(AccTypeVersion a, AccTypeVersion b)
		{
			return Compare(a.Version, b.Version) < 0;
		}

		public static bool operator >(AccTypeVersion a, AccTypeVersion b)
		{
			return Compare(a.Version, b.Version) > 0;
		}

		public static int Compare(string a, string b)
		{
			System.Version va, vb;
			if (System.Version.TryParse(a, out va) && System.Version.TryParse(b, out vb))
				return va.CompareTo(vb);
			return string.CompareOrdinal(a, b);
		}

		public override string ToString()
		{
			return Type + " " + Version;
		}
	}
}
