// Stand-in for the platform's kinds of in-situ audiogram measurement.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum AudiogramMeasurementType
	{
		Plain,
		AC,
	}
}
