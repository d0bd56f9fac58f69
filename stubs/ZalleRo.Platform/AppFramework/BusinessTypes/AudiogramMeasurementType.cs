// Stand-in for the platform's kinds of audiogram curve.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum AudiogramMeasurementType
	{
		Plain,
		AC,
		BC,
		UCL
	}
}
