// Stand-in for the platform's preference identifiers of one area.
using System.Linq;

namespace ZalleRo.AppPlatform
{
	public class PreferenceIdHiOption : PreferenceId
	{
		private PreferenceIdHiOption(string name, PreferenceInterfaceType type, string factoryDefault, string[] values, bool modeSensitive)
			: base(name, type, factoryDefault, values, modeSensitive)
		{
		}

		public static readonly PreferenceIdHiOption MuteInToggleSequence = new PreferenceIdHiOption("PreferenceIdHiOption.MuteInToggleSequence",
			PreferenceInterfaceType.Boolean, "False", null, true);

		public static readonly PreferenceIdHiOption AutomaticProgramInToggleSequence = new PreferenceIdHiOption("PreferenceIdHiOption.AutomaticProgramInToggleSequence",
			PreferenceInterfaceType.Boolean, "True", null, true);
	}
}
