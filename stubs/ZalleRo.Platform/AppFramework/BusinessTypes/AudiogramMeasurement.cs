// Stand-in for the platform's one audiogram curve (air or bone conduction, discomfort level).
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class AudiogramMeasurement
	{
		public AudiogramMeasurement(DataSource source, FrequencyResponse points, MeasurementConditions conditions)
		{
			Source = source;
			Points = points;
			Conditions = conditions;
			NeverRespondsLimit = new FrequencyResponse(0);
			AlwaysRespondsLimit = new FrequencyResponse(0);
			UseForPrecalculation = true;
		}

		public DataSource Source { get; set; }
		public FrequencyResponse Points { get; set; }
		public MeasurementConditions Conditions { get; set; }

		/// <summary>Points at which the client gave no response at the audiometer's limit.</summary>
		public FrequencyResponse NeverRespondsLimit { get; set; }

		/// <summary>Points at which the client already responded at the lowest level.</summary>
		public FrequencyResponse AlwaysRespondsLimit { get; set; }

		public bool UseForPrecalculation { get; set; }

		public AudiogramMeasurement Clone()
		{
			AudiogramMeasurement copy = new AudiogramMeasurement(Source,
				Points != null ? Points.Clone() : null,
				Conditions != null ? Conditions.Clone() : null);
			copy.NeverRespondsLimit = NeverRespondsLimit != null ? NeverRespondsLimit.Clone() : null;
			copy.AlwaysRespondsLimit = AlwaysRespondsLimit != null ? AlwaysRespondsLimit.Clone() : null;
			copy.UseForPrecalculation = UseForPrecalculation;
			return copy;
		}
	}
}
