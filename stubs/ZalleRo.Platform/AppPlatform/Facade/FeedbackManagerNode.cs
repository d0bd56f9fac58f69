// Stand-in for the platform's feedback manager: the feedback test runs on the simulated instrument and measures
// a threshold from the fitting's maximum output; the threshold, its origin and the canceller state are kept.
using System;
using System.Globalization;
using System.Text;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public class FeedbackManagerNode : IFeedbackManagerNode
	{
		private readonly FittingNode _fitting;
		private readonly EnumParam _origin;
		private FrequencyResponse _threshold;
		private FrequencyResponse _initialThreshold;
		private FBThresholdType _initialOrigin;
		private bool _cancellerEnabled = true;
		private bool _testRunning;

		public FeedbackManagerNode(FittingNode fitting)
		{
			_fitting = fitting;
			_origin = new EnumParam("FeedbackThresholdOrigin", new EnumValueRange(Enum.GetNames(typeof(FBThresholdType))));
			_threshold = DefaultThreshold();
			_initialThreshold = _threshold;
		}

		public event StatusEventHandler OnStatus;

		public FrequencyResponse FeedbackThreshold { get { return _threshold; } }
		public IEnumParam FeedbackThresholdOrigin { get { return _origin; } }
		public bool IsEnvironmentNoiseTooLoud { get; private set; }
		public bool IsFeedbackCancellerEnabled { get { return _cancellerEnabled; } }
		public bool IsFeedbackTestIncomplete { get; private set; }
		public bool IsFeedbackTestValid { get { return IsFeedbackThresholdMeasured && !IsFeedbackTestIncomplete; } }
		public bool IsFeedbackThresholdApplied { get; private set; }
		public bool IsFeedbackThresholdMeasured { get { return _origin.Value == FBThresholdType.Measured.ToString(); } }
		public bool IsFeedbackThresholdMeasuredInExtendedRange { get; private set; }

		private FrequencyResponse DefaultThreshold()
		{
			double[] f = FittingNode.Frequencies;
			double[] v = new double[f.Length];
			for (int i = 0; i < f.Length; i++)
				v[i] = 40 + f[i] / 1000.0;
			return new FrequencyResponse(f, v);
		}

		public void Initialize()
		{
			_initialThreshold = new FrequencyResponse(_threshold);
			_initialOrigin = (FBThresholdType)Enum.Parse(typeof(FBThresholdType), _origin.Value);
			IsEnvironmentNoiseTooLoud = false;
		}

		/// <summary>Runs the simulated test: the threshold is the gain at which the fitting's output would reach its maximum.</summary>
		public void StartFeedbackTest(bool newStrategy)
		{
			if (SimulatedProgrammingInterface.Get(_fitting.Side) == null && _fitting.Side != AppFramework.Side.Both)
				throw new FittingDeviceConnectionLostException(_fitting.Side);
			_testRunning = true;
			IsFeedbackTestIncomplete = true;
			double[] f = FittingNode.Frequencies;
			double[] v = new double[f.Length];
			for (int i = 0; i < f.Length && _testRunning; i++) {
				v[i] = _fitting.MpoAt(f[i]) - 65;
				Fire(FeedbackTestStatus.Progress, (i + 1) * 100 / f.Length);
			}
			if (!_testRunning)
				return;
			_testRunning = false;
			IsFeedbackTestIncomplete = false;
			IsFeedbackThresholdMeasuredInExtendedRange = _fitting.ExtendedRangeEnabled;
			SetFeedbackThreshold(new FrequencyResponse(f, v), FBThresholdType.Measured);
			Fire(FeedbackTestStatus.Finished, 100);
		}

		public void StopFeedbackTest()
		{
			if (_testRunning)
				Fire(FeedbackTestStatus.Cancelled, 0);
			_testRunning = false;
		}

		private void Fire(FeedbackTestStatus status, int percent)
		{
			if (OnStatus != null)
				OnStatus(this, new StatusEventArgs(status, percent));
		}

		public void SetFeedbackThreshold(ITwoAssociationArray curve, FBThresholdType origin)
		{
			_threshold = new FrequencyResponse(curve);
			_origin.Set(origin.ToString());
			IsFeedbackThresholdApplied = false;
		}

		public void SetCurrentFeedbackThreshold()
		{
			IsFeedbackThresholdApplied = true;
		}

		public void ResetFeedbackThreshold(bool estimated)
		{
			_threshold = DefaultThreshold();
			_origin.Set((estimated ? FBThresholdType.Estimated : FBThresholdType.Default).ToString());
			IsFeedbackThresholdApplied = false;
		}

		public void RestoreInitialValues()
		{
			_threshold = new FrequencyResponse(_initialThreshold);
			_origin.Set(_initialOrigin.ToString());
		}

		public void SetFeedbackCancellerEnable(bool enable)
		{
			_cancellerEnabled = enable;
		}

		/// <summary>Premium models estimate the feedback threshold without a test.</summary>
		public bool SupportsEstimatedFeedbackThresholds()
		{
			return _fitting.IsPremium;
		}

		public void CheckForApplyEstimatedFBThreshold(bool featureOn, bool isFirstSide)
		{
			if (featureOn && !IsFeedbackThresholdMeasured)
				ResetFeedbackThreshold(true);
		}

		/// <summary>Measuring is recommended while no threshold was measured; it is required when the instrument changed since.</summary>
		public bool IsFeedbackMeasureRecommended(SeverityFBMeasureRecommendation severity)
		{
			if (IsFeedbackThresholdMeasured)
				return false;
			return severity != SeverityFBMeasureRecommendation.TestRequired || _fitting.IsDirty;
		}

		/// <summary>The origin, whether the threshold is applied and was measured in the extended range, whether the canceller
		/// is on, then the threshold as "frequency:level" entries, all separated by ';'.</summary>
		public string Text()
		{
			StringBuilder sb = new StringBuilder(_origin.Value).Append(';').Append(IsFeedbackThresholdApplied).Append(';').Append(IsFeedbackThresholdMeasuredInExtendedRange)
				.Append(';').Append(_cancellerEnabled);
			for (int i = 0; i < _threshold.Count; i++)
				sb.Append(';').Append(_threshold.Key[i].ToString("R", CultureInfo.InvariantCulture)).Append(':').Append(_threshold.Value[i].ToString("R", CultureInfo.InvariantCulture));
			return sb.ToString();
		}

		/// <summary>Takes the threshold and its state of a Text, as the initial values too; a Text without the canceller's
		/// on/off (an older client file's) turns it on.</summary>
		public void Restore(string text)
		{
			string[] parts = text.Split(';');
			int first = parts.Length > 3 && !parts[3].Contains(":") ? 4 : 3;
			_threshold = new FrequencyResponse(parts.Length - first);
			for (int i = first; i < parts.Length; i++) {
				string[] kv = parts[i].Split(':');
				_threshold.Key[i - first] = double.Parse(kv[0], CultureInfo.InvariantCulture);
				_threshold.Value[i - first] = double.Parse(kv[1], CultureInfo.InvariantCulture);
			}
			_origin.Set(parts[0]);
			IsFeedbackThresholdApplied = bool.Parse(parts[1]);
			IsFeedbackThresholdMeasuredInExtendedRange = bool.Parse(parts[2]);
			_cancellerEnabled = first == 3 || bool.Parse(parts[3]);
			_initialThreshold = new FrequencyResponse(_threshold);
			_initialOrigin = (FBThresholdType)Enum.Parse(typeof(FBThresholdType), parts[0]);
		}

		public string DumpThreshold()
		{
			StringBuilder sb = new StringBuilder("Frequency;Threshold;Origin").AppendLine();
			for (int i = 0; i < _threshold.Count; i++)
				sb.AppendLine(_threshold.Key[i] + ";" + _threshold.Value[i] + ";" + _origin.Value);
			return sb.ToString();
		}
	}
}
