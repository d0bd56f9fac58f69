// Stand-in for the platform's acoustic transfer functions measured on one ear, by kind.
using System.Collections.Generic;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class AcousticTransfer
	{
		private readonly Dictionary<AcousticTransferFunctionType, Measurement> _measurements = new Dictionary<AcousticTransferFunctionType, Measurement>();

		public Measurement this[AcousticTransferFunctionType type]
		{
			get
			{
				Measurement m;
				return _measurements.TryGetValue(type, out m) ? m : null;
			}
			set { _measurements[type] = value; }
		}

		/// <summary>The RECD of the ear; a RECD with default conditions is kept when none was measured.</summary>
		public Recd Recd
		{
			get
			{
				Recd recd = this[AcousticTransferFunctionType.RECD] as Recd;
				if (recd == null)
					this[AcousticTransferFunctionType.RECD] = recd = new Recd(default(Style));
				return recd;
			}
			set { this[AcousticTransferFunctionType.RECD] = value; }
		}

		/// <summary>The open ear gain of the ear; one with default conditions is kept when none was measured.</summary>
		public Oeg Oeg
		{
			get
			{
				Oeg oeg = this[AcousticTransferFunctionType.OEG] as Oeg;
				if (oeg == null)
					this[AcousticTransferFunctionType.OEG] = oeg = new Oeg();
				return oeg;
			}
			set { this[AcousticTransferFunctionType.OEG] = value; }
		}

		public AcousticTransfer Clone()
		{
			AcousticTransfer copy = new AcousticTransfer();
			foreach (KeyValuePair<AcousticTransferFunctionType, Measurement> entry in _measurements)
				copy._measurements[entry.Key] = entry.Value == null ? null : entry.Value.Clone();
			return copy;
		}
	}
}
