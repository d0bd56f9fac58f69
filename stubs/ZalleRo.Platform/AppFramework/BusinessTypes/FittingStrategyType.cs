// Stand-in for the platform's fitting strategies of a program.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum FittingStrategyType
	{
		Undefined,
		Linear,
		WDRC,
		DWDRC,
		DSC,
		StandardDSC,
		DesigneDWDRC,
		ComplexWdrc,
		Manual,
		Mixed,
	}
}
