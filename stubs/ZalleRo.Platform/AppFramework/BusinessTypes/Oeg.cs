// Stand-in for the platform's open ear gain measurement of one ear.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class Oeg : Measurement
	{
		public Oeg()
		{
			Conditions = new OegMeasurementConditions();
		}

		public OegMeasurementConditions Conditions { get; set; }
	}
}
