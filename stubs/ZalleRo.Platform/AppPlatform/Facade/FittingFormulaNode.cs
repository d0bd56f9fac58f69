// Stand-in for the facade's fitting formula node: every model of the catalog supports all prescription
// formulas, with the adaptive one as default.
using System.Linq;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class FittingFormulaNode : IFittingFormulaNode
	{
		/// <summary>The prescription formulas of a known model; none for an unknown one.</summary>
		public IEnumValueRange GetTargetFormulas(string hiid)
		{
			if (ProductCatalog.FindByHiid(hiid) == null)
				return new EnumValueRange();
			EnumValueRange range = new EnumValueRange(System.Enum.GetNames(typeof(FormulaID)).Where(f => f != FormulaID.ISO_2006.ToString()));
			range.DefaultValue = FormulaID.AdaptiveDigital.ToString();
			return range;
		}
	}
}
