// Stand-in for the platform's preference identifiers of one area.
using System.Linq;

namespace ZalleRo.AppPlatform
{
	public class PreferenceIdCalculation : PreferenceId
	{
		private PreferenceIdCalculation(string name, PreferenceInterfaceType type, string factoryDefault, string[] values, bool modeSensitive)
			: base(name, type, factoryDefault, values, modeSensitive)
		{
		}

		public static readonly PreferenceIdCalculation FittingFormula = new PreferenceIdCalculation("FittingFormula.DefaultFormula",
			PreferenceInterfaceType.Enumeration, "AdaptiveDigital", Names<ZalleRo.AppFramework.BusinessTypes.FormulaID>(), true);
	}
}
