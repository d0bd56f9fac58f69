// Stand-in for the platform's one audiogram curve (air or bone conduction, discomfort level).
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class AudiogramMeasurement
	{
		public AudiogramMeasurement(DataSource source, ITwoAssociationArray points, MeasurementConditions conditions)
		{
			Source = source;
			Points = points;
			Conditions = conditions;
			NeverRespondsLimit = new FrequencyResponse(0);
			AlwaysRespondsLimit = new FrequencyResponse(0);
			UseForPrecalculation = true;
		}

		public DataSource Source { get; set; }
		public ITwoAssociationArray Points { get; set; }
		public MeasurementConditions Conditions { get; set; }

		/// <summary>Points at which the client gave no response at the audiometer's limit.</summary>
		public FrequencyResponse NeverRespondsLimit { get; set; }

		/// <summary>Points at which the client already responded at the lowest level.</summary>
		public FrequencyResponse AlwaysRespondsLimit { get; set; }

		public bool UseForPrecalculation { get; set; }

		private static FrequencyResponse Copy(FrequencyResponse fr)
		{
			return fr != null ? new FrequencyResponse((double[])fr.Key.Clone(), (double[])fr.Value.Clone()) : null;
		}

		public AudiogramMeasurement Clone()
		{
			AudiogramMeasurement copy = new AudiogramMeasurement(Source,
				Points != null ? new FrequencyResponse(Points) : null,
				Conditions != null ? Conditions.Clone() : null);
			copy.NeverRespondsLimit = Copy(NeverRespondsLimit);
			copy.AlwaysRespondsLimit = Copy(AlwaysRespondsLimit);
			copy.UseForPrecalculation = UseForPrecalculation;
			return copy;
		}
	}
}
