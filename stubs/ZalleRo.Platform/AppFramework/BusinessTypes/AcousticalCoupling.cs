// Stand-in for the platform's acoustic coupling of one ear: its parameters and the measured transfer functions.
using System.Collections.Generic;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class AcousticalCoupling
	{
		public AcousticalCoupling()
		{
			Parameters = new AcousticalCouplingParameters();
			AcousticTransfer = new Dictionary<AcousticTransferFunctionType, Measurement>();
			foreach (AcousticTransferFunctionType t in System.Enum.GetValues(typeof(AcousticTransferFunctionType)))
				AcousticTransfer[t] = null;
		}

		public AcousticalCouplingParameters Parameters { get; set; }
		public Dictionary<AcousticTransferFunctionType, Measurement> AcousticTransfer { get; private set; }

		public AcousticalCoupling Clone()
		{
			AcousticalCoupling copy = new AcousticalCoupling();
			copy.Parameters = Parameters.Clone();
			foreach (KeyValuePair<AcousticTransferFunctionType, Measurement> entry in AcousticTransfer)
				copy.AcousticTransfer[entry.Key] = entry.Value;
			return copy;
		}
	}
}
