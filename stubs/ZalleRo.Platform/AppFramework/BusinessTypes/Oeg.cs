// Stand-in for the platform's open ear gain measurement of one ear.
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class Oeg : Measurement
	{
		public Oeg()
		{
			Conditions = new OegMeasurementConditions();
		}

		public Oeg(DataSource source, ITwoAssociationArray points)
			: this()
		{
			Source = source;
			Points = points;
		}

		public OegMeasurementConditions Conditions { get; set; }

		/// <summary>A copy of the measurement with a copy of its conditions.</summary>
		public override Measurement Clone()
		{
			Oeg copy = (Oeg)base.Clone();
			copy.Conditions = new OegMeasurementConditions { SoundFieldType = Conditions.SoundFieldType };
			return copy;
		}
	}
}
