// Stand-in for the platform's conditions of an open ear gain measurement.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class OegMeasurementConditions
	{
		public SoundFieldType SoundFieldType { get; set; }
	}
}
