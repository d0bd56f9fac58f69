// Stand-in for the platform's measured curve of an acoustic transfer function (RECD, open ear gain).
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class Measurement
	{
		/// <summary>A new measurement has an empty curve.</summary>
		public Measurement()
		{
			Points = new TwoAssociationArray(0);
		}

		public DataSource Source { get; set; }
		public ITwoAssociationArray Points { get; set; }

		/// <summary>A copy of the measurement: the curve is shared, as an edit replaces it.</summary>
		public virtual Measurement Clone()
		{
			return (Measurement)MemberwiseClone();
		}
	}
}
