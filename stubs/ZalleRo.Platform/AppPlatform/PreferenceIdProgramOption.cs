// Stand-in for the platform's preference identifiers of the program options (an area without identifiers here).
namespace ZalleRo.AppPlatform
{
	public class PreferenceIdProgramOption : PreferenceId
	{
		private PreferenceIdProgramOption(string name, PreferenceInterfaceType type, string factoryDefault, string[] values, bool modeSensitive)
			: base(name, type, factoryDefault, values, modeSensitive)
		{
		}
	}
}
