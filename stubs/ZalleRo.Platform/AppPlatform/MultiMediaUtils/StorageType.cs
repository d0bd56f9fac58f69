// Stand-in for the platform's multimedia storage kinds.
namespace ZalleRo.AppPlatform.MultiMediaUtils
{
	public enum StorageType
	{
		SharedMultiMediaConfig,
		SharedExternalDeviceConfig
	}
}
