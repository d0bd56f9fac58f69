// Stand-in for the platform's preference identifiers of one area.
using System.Linq;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform
{
	public class PreferenceIdProgramManagement : PreferenceId
	{
		private PreferenceIdProgramManagement(string name, PreferenceInterfaceType type, string factoryDefault, string[] values, bool modeSensitive)
			: base(name, type, factoryDefault, values, modeSensitive)
		{
		}

		/// <summary>The program types offered for the preferred programs.</summary>
		private static readonly string[] ProgramTypes =
		{
			ProgramTypeBaseType.Universal.ToString(), ProgramTypeBaseType.Speech.ToString(), ProgramTypeBaseType.Speech_in_Noise.ToString(),
			ProgramTypeBaseType.Comfort.ToString(), ProgramTypeBaseType.Music.ToString(), ProgramTypeBaseType.Telephone.ToString()
		};

		public static readonly PreferenceIdProgramManagement PreferredPrograms = new PreferenceIdProgramManagement("ProgramManagement.PreferredPrograms",
			PreferenceInterfaceType.EnumerationArray, "Universal,Speech_in_Noise,Music", ProgramTypes, true);

		/// <summary>A one-element array, as the preferences page reads and writes it; the page also offers the list mode program.</summary>
		public static readonly PreferenceIdProgramManagement StartUpProgram = new PreferenceIdProgramManagement("ProgramManagement.StartUpProgram",
			PreferenceInterfaceType.EnumerationArray, "Universal", ProgramTypes.Concat(new[] { ProgramTypeBaseTypePlusSpecialPrograms.ListModeProgram.ToString() }).ToArray(), true);
	}
}
