// Stand-in for the facade's fitting formula node: every model of the catalog supports all prescription
// formulas, with the adaptive one as default.
using System.Linq;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class FittingFormulaNode : IFittingFormulaNode
	{
		public Vent[] GetProposedVent(ICurrentPatient patient, VentCategory[] categories)
		{
			Vent[] vents = { Vent.NotDefined, Vent.NotDefined };
			foreach (ZalleRo.AppFramework.Side side in ZalleRo.AppFramework.Side.Both)
			{
				FittingNode fitting = patient.GetCurrentFitting(side) as FittingNode;
				VentCategory category = categories != null && categories.Length > side ? categories[side] : VentCategory.Undefined;
				if (fitting != null)
					vents[side] = fitting.GetAcousticOptimizedVentForFittingAOV(category, 0);
			}
			return vents;
		}

		public Vent[] GetProposedVentWithoutAOV(ICurrentPatient patient, VentCategory[] categories)
		{
			Vent[] vents = { Vent.NotDefined, Vent.NotDefined };
			foreach (ZalleRo.AppFramework.Side side in ZalleRo.AppFramework.Side.Both)
			{
				FittingNode fitting = patient.GetCurrentFitting(side) as FittingNode;
				if (fitting != null)
					vents[side] = categories != null && categories.Length > side && categories[side] == VentCategory.Closed ? Vent.Closed : fitting.GetAcousticOptimizedVent();
			}
			return vents;
		}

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
