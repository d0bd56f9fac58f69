// Stand-in for the facade's fitting formula node: the formulas a model supports.
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public partial interface IFittingFormulaNode
	{
		IEnumValueRange GetTargetFormulas(string hiid);

		/// <summary>The vent proposed for each ear ([0] left, [1] right) within the vent category of the ear.</summary>
		Vent[] GetProposedVent(ICurrentPatient patient, VentCategory[] categories);

		/// <summary>The vent proposed for each ear without an acoustically optimized vent.</summary>
		Vent[] GetProposedVentWithoutAOV(ICurrentPatient patient, VentCategory[] categories);
	}
}
