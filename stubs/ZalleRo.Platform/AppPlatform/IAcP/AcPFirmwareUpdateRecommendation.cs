// Stand-in for the platform's firmware update recommendations for an accessory.
namespace ZalleRo.AppPlatform.IAcP
{
	public enum AcPFirmwareUpdateRecommendation
	{
		UpToDate,
		UpdateRecommended,
		RecommendUpdate,
		RequestUpdate,
		UpdateNecessary,
		MajorFirmwareUpdate,
		MajorFirmwareUpdateDownGradeForbidden,
		NoFittingToFirmwareUpdateRoute,
	}
}
