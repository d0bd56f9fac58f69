// Stand-in for the platform's frequency compression modes that follow from the fitting formula.
namespace ZalleRo.AppPlatform.FittingFormula
{
	public enum FrCFittingFormulaModeType
	{
		Standard,
		Pediatric
	}
}
