// Stand-in for the platform's link to an accessory with its type, version and firmware update recommendation.
namespace ZalleRo.AppPlatform.IAcP
{
	public class AcPAccessoryLinkId : AcDAccessoryLinkId, IAccessoryLinkId
	{
		public AcPAccessoryLinkId(AccTypeVersion typeVersion) : base(typeVersion)
		{
		}

		public AcPFirmwareUpdateRecommendation AcPFirmwareUpdateRecommendation
		{
			get { return TypeVersion.AcPFirmwareUpdateRecommendation; }
			set { TypeVersion.AcPFirmwareUpdateRecommendation = value; }
		}

		public bool IsUpdateProposed()
		{
			return TypeVersion.IsUpdateProposed();
		}
	}
}
