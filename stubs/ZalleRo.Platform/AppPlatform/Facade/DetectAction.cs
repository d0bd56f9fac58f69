// Stand-in for the platform's actions after a detection.
namespace ZalleRo.AppPlatform.Facade
{
	public enum DetectAction
	{
		None,
		Nothing,
		OK,
		Accept,
		AcceptFromHI,
		ReadFromHi,
		ReadHI,
		UseCurrentData,
		InitializeData,
		SelectHI,
		Redetect,
		Retry,
		Cancel,
	}
}
