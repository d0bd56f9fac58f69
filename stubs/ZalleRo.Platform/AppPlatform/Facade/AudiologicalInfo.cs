// Stand-in for the platform's audiological data. A vent lets low tones escape: the open vent loses 20 dB at
// 250 Hz falling to none from 2 kHz, smaller vents lose proportionally less, an acoustic mass halves the loss.
// The normal threshold is the usual ear-referenced threshold of normal hearing.
using System;
using System.Linq;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public class AudiologicalInfo : IAudiologicalInfo, IAcousticalTransferInfo, IDiagnosticsInfo
	{
		private static readonly double[] Frequencies = { 250, 500, 1000, 2000, 4000, 6000 };
		private static readonly double[] OpenLoss = { -20, -14, -6, 0, 0, 0 };
		private static readonly double[] NormThreshold = { 25.5, 11.5, 7, 9, 9.5, 15.5 };

		public IAcousticalTransferInfo AcousticalTransferInfo
		{
			get { return this; }
		}

		public IDiagnosticsInfo DiagnosticsInfo
		{
			get { return this; }
		}

		public FrequencyResponse NormHearingThresholdRE
		{
			get { return new FrequencyResponse(Frequencies, NormThreshold); }
		}

		public ITwoAssociationArray GetVentLoss(Vent vent, double? aovMass)
		{
			double share = VentShare(vent);
			if (aovMass.HasValue && aovMass.Value > 0)
				share /= 2;
			return new TwoAssociationArray(Frequencies, OpenLoss.Select(l => l * share).ToArray());
		}

		/// <summary>How open the vent is: 1 open, 0 closed.</summary>
		private static double VentShare(Vent vent)
		{
			string name = vent.ToString();
			if (vent == Vent.Open || name.StartsWith("OpenMulti", StringComparison.Ordinal))
				return 1.0;
			if (name.StartsWith("OpenSingle", StringComparison.Ordinal))
				return 0.6;
			if (name.StartsWith("Closed_S", StringComparison.Ordinal))
				return 0.1 * (name[name.Length - 1] - '0' + 1);
			return 0.0;
		}
	}
}
