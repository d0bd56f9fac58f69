// Stand-in for the platform's preference identifiers of one area.
using System.Linq;

namespace ZalleRo.AppPlatform
{
	public class PreferenceIdMeasurement : PreferenceId
	{
		private PreferenceIdMeasurement(string name, PreferenceInterfaceType type, string factoryDefault, string[] values, bool modeSensitive)
			: base(name, type, factoryDefault, values, modeSensitive)
		{
		}

		public static readonly PreferenceIdMeasurement AudiogramMeasurementMethod = new PreferenceIdMeasurement("PreferenceIdMeasurement.AudiogramMeasurementMethod",
			PreferenceInterfaceType.Enumeration, "InsertPhone",
			Names<ZalleRo.AppFramework.BusinessTypes.TransducerType>().Where(n => n != "NotDefined").ToArray(), false);
	}
}
