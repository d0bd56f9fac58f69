// Stand-in for the platform's categories of programs of a fitting.
namespace ZalleRo.AppPlatform.Facade
{
	public enum ProgramCategory
	{
		All,
		Main,
		MicroMemo,
		Binaural,
		Wireless,
	}
}
