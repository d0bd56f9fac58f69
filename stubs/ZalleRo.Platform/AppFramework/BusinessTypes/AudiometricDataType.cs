// Stand-in for the platform's kind of audiometric data.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum AudiometricDataType
	{
		Manual,
		Imported,
		InSitu
	}
}
