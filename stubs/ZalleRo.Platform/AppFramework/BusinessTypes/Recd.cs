// Stand-in for the platform's real-ear-to-coupler difference measurement of one ear.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class Recd : Measurement
	{
		public Recd(Style style)
		{
			Conditions = new RecdMeasurementConditions(style);
		}

		public RecdMeasurementConditions Conditions { get; set; }
	}
}
