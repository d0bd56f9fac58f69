// Stand-in for the platform's preference identifiers of one area.
using System.Linq;

namespace ZalleRo.AppPlatform
{
	public class PreferenceIdDataLogging : PreferenceId
	{
		private PreferenceIdDataLogging(string name, PreferenceInterfaceType type, string factoryDefault, string[] values, bool modeSensitive)
			: base(name, type, factoryDefault, values, modeSensitive)
		{
		}

		public static readonly PreferenceIdDataLogging LearningEnabled = new PreferenceIdDataLogging("PreferenceIdDataLogging.LearningEnabled",
			PreferenceInterfaceType.Boolean, "True", null, true);
	}
}
