// Stand-in for the platform's result of saving the configuration to one connected accessory.
using ZalleRo.AppPlatform.IAcP;

namespace ZalleRo.AppPlatform.Facade
{
	public class SaveConnectedAccessoryResult : ISaveConnectedAccessoryResult
	{
		public SaveConnectedAccessoryResult(AccTypeVersion typeVersion, SaveConnectedAccessoryResultType resultType)
		{
			AccTypeVersion = typeVersion;
			ResultType = resultType;
		}

		public AccTypeVersion AccTypeVersion { get; private set; }
		public string SerialNumber { get { return AccTypeVersion.SerialNumber; } }
		public SaveConnectedAccessoryResultType ResultType { get; private set; }
		public AcPFirmwareUpdateRecommendation FirmwareUpdateRecommendation { get { return AccTypeVersion.AcPFirmwareUpdateRecommendation; } }
		public AcPFirmwareUpdateRecommendation UpdateRecommendation { get { return AccTypeVersion.AcPFirmwareUpdateRecommendation; } }
		public bool Considered { get; set; }
	}
}
