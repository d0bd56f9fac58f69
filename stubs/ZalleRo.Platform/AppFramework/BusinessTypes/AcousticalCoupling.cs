// Stand-in for the platform's acoustic coupling of one ear: its parameters and the measured transfer functions.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class AcousticalCoupling
	{
		public AcousticalCoupling()
		{
			Parameters = new AcousticalCouplingParameters();
			AcousticTransfer = new AcousticTransfer();
		}

		public AcousticalCouplingParameters Parameters { get; set; }
		public AcousticTransfer AcousticTransfer { get; private set; }

		public AcousticalCoupling Clone()
		{
			AcousticalCoupling copy = new AcousticalCoupling();
			copy.Parameters = Parameters.Clone();
			copy.AcousticTransfer = AcousticTransfer.Clone();
			return copy;
		}
	}
}
