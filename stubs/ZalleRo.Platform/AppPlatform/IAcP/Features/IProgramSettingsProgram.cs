// Stand-in for the platform's program as a remote control lists it.
namespace ZalleRo.AppPlatform.IAcP.Features
{
	public interface IProgramSettingsProgram
	{
		int Id { get; }
		string Name { get; }
	}
}
