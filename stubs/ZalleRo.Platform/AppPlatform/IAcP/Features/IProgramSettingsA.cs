// Stand-in for the platform's program display settings of an accessory.
namespace ZalleRo.AppPlatform.IAcP.Features
{
	public interface IProgramSettingsA
	{
		ProgramDisplayMode ProgramDisplayMode { get; set; }
		ProgramSettingsPrograms Programs { get; }
	}
}
