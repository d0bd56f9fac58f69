// Stand-in for the platform's audiogram of one ear.
using System;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class Audiogram
	{
		public Audiogram(AudiometricDataType dataType)
		{
			DataType = dataType;
			InSituMeasurement = InSituMeasurement.NormalCoupling;
			InSituMeasurementVent = Vent.NotDefined;
		}

		public AudiometricDataType DataType { get; private set; }

		/// <summary>Air conduction threshold.</summary>
		public AudiogramMeasurement AC { get; set; }

		/// <summary>Bone conduction threshold.</summary>
		public AudiogramMeasurement BC { get; set; }

		/// <summary>Uncomfortable loudness level.</summary>
		public AudiogramMeasurement UCL { get; set; }

		public double SpeechUCL { get; set; }

		public InSituMeasurement InSituMeasurement { get; set; }
		public bool InSituAovEnabled { get; set; }

		/// <summary>The vent of the instrument during the in-situ measurement.</summary>
		public Vent InSituMeasurementVent { get; set; }

		public DateTime CreationTime { get; set; }
		public DateTime ModificationTime { get; set; }

		public int MeasurementCount
		{
			get { return (AC != null ? 1 : 0) + (BC != null ? 1 : 0) + (UCL != null ? 1 : 0); }
		}

		/// <summary>True if the curve has a point at every one of the frequencies.</summary>
		public bool IsMeasurementComplete(AudiogramMeasurementType type, double[] frequencies)
		{
			AudiogramMeasurement m = type == AudiogramMeasurementType.BC ? BC : type == AudiogramMeasurementType.UCL ? UCL : AC;
			if (m == null || m.Points == null)
				return false;
			foreach (double f in frequencies)
				if (System.Array.IndexOf(m.Points.Key, f) < 0)
					return false;
			return true;
		}

		public bool IsCreationTimeSet()
		{
			return CreationTime != DateTime.MinValue;
		}

		public Audiogram Clone()
		{
			Audiogram copy = (Audiogram)MemberwiseClone();
			copy.AC = AC != null ? AC.Clone() : null;
			copy.BC = BC != null ? BC.Clone() : null;
			copy.UCL = UCL != null ? UCL.Clone() : null;
			return copy;
		}
	}
}
