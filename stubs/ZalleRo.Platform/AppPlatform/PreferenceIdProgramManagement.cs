// Stand-in for the platform's preference identifiers of one area.
using System.Linq;

namespace ZalleRo.AppPlatform
{
	public class PreferenceIdProgramManagement : PreferenceId
	{
		private PreferenceIdProgramManagement(string name, PreferenceInterfaceType type, string factoryDefault, string[] values, bool modeSensitive)
			: base(name, type, factoryDefault, values, modeSensitive)
		{
		}

		private static readonly string[] ProgramTypes = { "Automatic", "Calm", "Speech", "Noise", "Music", "Phone", "Comfort" };

		public static readonly PreferenceIdProgramManagement PreferredPrograms = new PreferenceIdProgramManagement("PreferenceIdProgramManagement.PreferredPrograms",
			PreferenceInterfaceType.EnumerationArray, "Automatic,Speech,Noise", ProgramTypes, true);

		public static readonly PreferenceIdProgramManagement StartUpProgram = new PreferenceIdProgramManagement("PreferenceIdProgramManagement.StartUpProgram",
			PreferenceInterfaceType.Enumeration, "Automatic", ProgramTypes, true);
	}
}
