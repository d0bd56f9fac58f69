// Stand-in for the platform's ways a remote control shows programs.
namespace ZalleRo.AppPlatform.IAcP.Features
{
	public enum ProgramDisplayMode
	{
		Number,
		Name,
	}
}
