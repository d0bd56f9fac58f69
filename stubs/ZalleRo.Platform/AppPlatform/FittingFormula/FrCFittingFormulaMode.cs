// Stand-in for the platform's rule that gives the frequency compression mode of a fitting formula:
// the DSL formulas and the formulas for children use the pediatric mode.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.FittingFormula
{
	public static class FrCFittingFormulaMode
	{
		public static FrCFittingFormulaModeType GetFittingFormulaMode(string formula, ClientType clientType)
		{
			bool dsl = formula == FormulaID.DSL5.ToString() || formula == FormulaID.DSLMPO80i.ToString();
			return dsl || clientType != ClientType.Adult ? FrCFittingFormulaModeType.Pediatric : FrCFittingFormulaModeType.Standard;
		}
	}
}
