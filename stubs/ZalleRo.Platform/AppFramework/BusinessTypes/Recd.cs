// Stand-in for the platform's real-ear-to-coupler difference measurement of one ear.
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class Recd : Measurement
	{
		public Recd(Style style)
		{
			Conditions = new RecdMeasurementConditions(style);
		}

		public Recd(Style style, DataSource source, ITwoAssociationArray points)
			: this(style)
		{
			Source = source;
			Points = points;
		}

		public RecdMeasurementConditions Conditions { get; set; }

		/// <summary>A copy of the measurement with a copy of its conditions.</summary>
		public override Measurement Clone()
		{
			Recd copy = (Recd)base.Clone();
			copy.Conditions = new RecdMeasurementConditions { MoldType = Conditions.MoldType, RecdVent = Conditions.RecdVent, CouplerSize = Conditions.CouplerSize };
			return copy;
		}
	}
}
