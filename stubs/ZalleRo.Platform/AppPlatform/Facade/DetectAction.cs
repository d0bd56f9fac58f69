// Stand-in for the platform's actions after a detection. The module names some actions twice (the
// detection dialogs set one name, HiTools reads the other): each pair is one value.
namespace ZalleRo.AppPlatform.Facade
{
	public enum DetectAction
	{
		None,
		Nothing = None,
		OK,
		Accept,
		SelectHI = Accept,
		ReadFromHi,
		ReadHI = ReadFromHi,
		AcceptFromHI = ReadFromHi,
		UseCurrentData,
		InitializeData,
		Redetect,
		Retry,
		Cancel,
	}
}
