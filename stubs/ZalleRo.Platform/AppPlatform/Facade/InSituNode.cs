// Stand-in for the platform's in-situ node: converts levels measured in the ear (dB SPL) to dB HL by a fixed
// reference curve of its own, corrected for the coupling; records the measured audiograms.
using System.Collections.Generic;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public class InSituNode : IInSituNode
	{
		private static readonly double[] _referenceSpl = { 26, 16, 12, 10, 10, 12, 14, 16, 20, 24 };
		private readonly FittingNode _fitting;
		private readonly FeedbackManagerNode _feedbackManager;
		private readonly SignalGeneratorNode _signalGenerator;
		private readonly HashSet<AudiogramMeasurementType> _measured = new HashSet<AudiogramMeasurementType>();

		public InSituNode(FittingNode fitting)
		{
			_fitting = fitting;
			_feedbackManager = new FeedbackManagerNode(fitting);
			_signalGenerator = new SignalGeneratorNode(fitting);
		}

		public IFeedbackManagerNode FeedbackManagerNode { get { return _feedbackManager; } }
		public FeedbackManagerNode FeedbackManager { get { return _feedbackManager; } }

		public ISignalGeneratorNode GetSignalGeneratorNode()
		{
			return _signalGenerator;
		}

		public ITwoAssociationArray ConvertDbSpl2DbHl(ITwoAssociationArray responseDbSpl, InSituMeasurement coupling, Vent vent)
		{
			TwoAssociationArray reference = new TwoAssociationArray(FittingNode.Frequencies, _referenceSpl);
			// An open coupling loses low-frequency level through the vent; this stand-in adds 5 dB below 1 kHz.
			double[] v = new double[responseDbSpl.Count];
			for (int i = 0; i < v.Length; i++) {
				double f = responseDbSpl.Key[i];
				double openCorrection = (coupling == InSituMeasurement.Open || vent == Vent.Open) && f < 1000 ? 5 : 0;
				v[i] = responseDbSpl.Value[i] - reference.ValueFromKey(f) + openCorrection;
			}
			return new TwoAssociationArray(responseDbSpl.Key, v);
		}

		public void SetAudiogramMeasured(AudiogramMeasurementType type)
		{
			_measured.Add(type);
		}

		public bool IsAudiogramMeasurementComplete(AudiogramMeasurementType type)
		{
			return _measured.Contains(type);
		}

		public bool UseInsituAudiograms()
		{
			return _measured.Count > 0;
		}
	}
}
