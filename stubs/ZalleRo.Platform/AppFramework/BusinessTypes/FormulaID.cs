// Stand-in for the platform's fitting formulas (prescription rules).
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum FormulaID
	{
		AdaptiveDigital,
		NAL_NL1,
		NAL_NL2,
		DSL5,
		DSLMPO80i,
		CAM2A,
		ISO_2006
	}
}
