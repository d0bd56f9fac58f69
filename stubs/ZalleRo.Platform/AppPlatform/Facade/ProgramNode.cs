// Stand-in for the platform's program of a fitting: its program item, its features with their values and the
// gain, which follows the fitting's target plus the fine tuning of the program.
using System;
using System.Collections.Generic;
using System.IO;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public class ProgramNode : IProgramNode
	{
		public static readonly Type[] ProgramFeatureTypes = {
			typeof(INoiseCancellerA), typeof(IWindNoiseCancellerA), typeof(IReverberationCancellerA), typeof(IFeedbackCancellerA),
			typeof(ISmartControlA), typeof(IInputSelectorA), typeof(IInputMixerA), typeof(IStreamInputMixerA),
			typeof(IFrequencyCompressionA), typeof(IParameterSwitchingA), typeof(IPlainModeA), typeof(IBinauralStreamingManualProgA), typeof(IBinauralStreamingManualProgB),
		};

		private readonly FittingNode _fitting;
		private readonly Dictionary<Type, HiFeature> _features = new Dictionary<Type, HiFeature>();
		private IProgramItem _programItem;
		private readonly InputSelectorWrap _inputSelector;
		private readonly MFTProgram _mft;
		private readonly SoundTypeTuning _soundTypeTuning;

		public ProgramNode(FittingNode fitting, ushort programId, IProgramItem programItem)
		{
			_fitting = fitting;
			ProgramID = programId;
			_programItem = programItem;
			FittingStrategy = FittingStrategyType.WDRC;
			_mft = new MFTProgram(programId);
			_mft.SetFrequencyCompression = on => _features[typeof(IFrequencyCompressionA)].Enabled = on;
			_mft.HasFrequencyCompression = () => fitting.IsFrequencyCompressionSupported;
			_soundTypeTuning = new SoundTypeTuning(programId, change => GainOffset += change, () => fitting.IsPremium);
			_inputSelector = new InputSelectorWrap(() => fitting.IsBinaural);
			foreach (Type t in ProgramFeatureTypes)
				_features[t] = t == typeof(IRemoteControlA) ? new RemoteControl() : new HiFeature(t);
		}

		public ushort ProgramID { get; private set; }
		public FittingNode Fitting { get { return _fitting; } }
		public IProgram Program { get { return new BinauralProgram(this); } }
		public Side Side { get { return _fitting.Side; } }
		public IProgramItem ProgramItem { get { return _programItem; } set { _programItem = value; } }
		public FittingStrategyType FittingStrategy { get; set; }
		/// <summary>Fine tuning of the program: dB added to the target gain at every frequency.</summary>
		public double GainOffset { get; set; }
		/// <summary>Fine tuning of the maximum output, in dB.</summary>
		public double MpoOffset { get; set; }

		public FrCParameter TargetFrequencyCompression
		{
			get
			{
				// Rule of this stand-in: compression is proposed when the loss at 4 kHz is 60 dB HL or more.
				double loss = _fitting.HearingLossAt(4000);
				bool on = loss >= 60;
				return new FrCParameter(on, on ? 3000 : 4000, on ? 2.0 : 1.0);
			}
		}

		public IFrequencyResponse ModificationShapeMpo
		{
			get
			{
				double[] f = FittingNode.Frequencies;
				double[] v = new double[f.Length];
				for (int i = 0; i < f.Length; i++)
					v[i] = MpoAt(f[i]);
				return new FrequencyResponse(f, v);
			}
		}

		public IMFTInterface MFTInterface { get { return _mft; } }

		/// <summary>The fine-tuning modifications of the program.</summary>
		public MFTProgram Mft { get { return _mft; } }
		public ISoundTypeTuning STTInterface { get { return _soundTypeTuning; } }
		public IAutomaticFineTuning AFTInterface { get { return _soundTypeTuning; } }

		public IInputSelection InputSelection { get { return _inputSelector.GetInputSelection(Side); } }

		/// <summary>The program's feature of that type; frequency compression only on a model that supports it.</summary>
		private HiFeature Feature(Type featureType)
		{
			HiFeature feature;
			if (featureType == null || !_features.TryGetValue(featureType, out feature))
				return null;
			return featureType != typeof(IFrequencyCompressionA) || _fitting.IsFrequencyCompressionSupported ? feature : null;
		}

		public bool IsFeatureAvailable(Type featureType)
		{
			return Feature(featureType) != null || featureType == typeof(IInputSelector);
		}

		public IHIFeature GetFeature(Type featureType)
		{
			if (featureType == typeof(IInputSelector))
				return _inputSelector;
			return Feature(featureType);
		}

		public T GetFeature<T>() where T : class
		{
			return Feature(typeof(T)) as T;
		}

		public IValueRange GetFeatureParamDynamicRange(Type featureType, string paramName)
		{
			HiFeature feature = Feature(featureType);
			if (feature == null)
				return null;
			object param = feature.GetParam(paramName);
			if (param is IEnumParam)
				return ((IEnumParam)param).DynamicRange;
			if (param is IIntParam)
				return ((IIntParam)param).DynamicRange;
			if (param is IBoolParam)
				return ((IBoolParam)param).DynamicRange;
			return null;
		}

		public IFrequencySliceValueRange[] GetFrequencySliceValueRanges()
		{
			double[] f = FittingNode.Frequencies;
			IFrequencySliceValueRange[] ranges = new IFrequencySliceValueRange[f.Length];
			for (int i = 0; i < f.Length; i++)
				ranges[i] = new FrequencySliceValueRange(f[i], _fitting.MpoAt(f[i]) + 10);
			return ranges;
		}

		/// <summary>
		/// Gain of the program at a frequency: the fitting's target gain plus the fine tuning; a linear strategy (no
		/// compression) gives 5 dB less, so that loud sounds stay under the maximum output.
		/// </summary>
		public double GainAt(double frequency)
		{
			double strategy = FittingStrategy == FittingStrategyType.Linear ? -5 : 0;
			return Math.Max(0, _fitting.TargetGainAt(frequency) + strategy + GainOffset + _mft.GainModificationAt(frequency));
		}

		public ITwoAssociationArray[] GetCurves(CurveArgs curveArgs)
		{
			double[] f = curveArgs.Frequency ?? FittingNode.Frequencies;
			double[] inputs = curveArgs.Input ?? new double[] { 65 };
			ITwoAssociationArray[] curves = new ITwoAssociationArray[inputs.Length];
			for (int n = 0; n < inputs.Length; n++) {
				double[] v = new double[f.Length];
				for (int i = 0; i < f.Length; i++) {
					if (curveArgs.Type == CurveType.HTL || curveArgs.Type == CurveType.AC || curveArgs.Type == CurveType.AirConduction)
						v[i] = _fitting.HearingLossAt(f[i]);
					else if (curveArgs.Type == CurveType.UCL || curveArgs.Type == CurveType.Ucl)
						v[i] = _fitting.MpoAt(f[i]);
					else if (curveArgs.Type == CurveType.SrtUnaided || curveArgs.Type == CurveType.UnaidedIndex)
						v[i] = inputs[n];
					else
						v[i] = Math.Min(inputs[n] + GainAt(f[i]), MpoAt(f[i]));
				}
				curves[n] = new TwoAssociationArray(f, v);
			}
			return curves;
		}

		/// <summary>Maximum output of the program at a frequency: the fitting's plus the fine tuning.</summary>
		public double MpoAt(double frequency)
		{
			return _fitting.MpoAt(frequency) + MpoOffset + _mft.MpoModificationAt(frequency);
		}

		private FrequencyResponse Delta(Func<double, double> delta)
		{
			double[] f = FittingNode.Frequencies;
			double[] v = new double[f.Length];
			for (int i = 0; i < f.Length; i++)
				v[i] = delta(f[i]);
			return new FrequencyResponse(f, v);
		}

		/// <summary>The fine tuning of the gain: program gain minus target gain, per frequency.</summary>
		public FrequencyResponse DeltaFineTuningGainIOShape { get { return Delta(f => GainAt(f) - _fitting.TargetGainAt(f)); } }
		public FrequencyResponse DeltaFineTuningMpo { get { return Delta(f => MpoAt(f) - _fitting.MpoAt(f)); } }
		public FrequencyResponse DeltaFineTuningExpansionIOShape { get { return Delta(f => _mft.GetModification("MFTSoftSquelchModifier." + ZalleRo.AppFramework.BusinessTypes.MFTModifierFrequencyArea.Broadband)); } }

		/// <summary>Takes over a fine tuning: the program's fine tuning becomes the changes of gain and maximum output of the
		/// shapes, each at its frequency (kept for the band around it), and the expansion's soft squelch.</summary>
		public void ApplyDeltaFineTuning(FrequencyResponse expansionShape, FrequencyResponse gainShape, FrequencyResponse mpo)
		{
			ResetFineTuning();
			double[] f = FittingNode.Frequencies;
			for (int i = 0; i < f.Length; i++) {
				double lower = i == 0 ? 0 : Math.Sqrt(f[i - 1] * f[i]), upper = i == f.Length - 1 ? double.MaxValue : Math.Sqrt(f[i] * f[i + 1]);
				SetModification("DeltaFineTuningGain." + f[i], gainShape, f[i], true, false, lower, upper);
				SetModification("DeltaFineTuningMpo." + f[i], mpo, f[i], false, true, lower, upper);
			}
			double[] broadband = MFTModifier.Bounds(MFTModifierFrequencyArea.Broadband);
			SetModification("MFTSoftSquelchModifier." + MFTModifierFrequencyArea.Broadband, expansionShape, f[0], false, false, broadband[0], broadband[1]);
		}

		/// <summary>Keeps the shape's change at the frequency as a modification of the fine tuning, where there is one.</summary>
		private void SetModification(string key, FrequencyResponse shape, double frequency, bool isGain, bool isMpo, double lower, double upper)
		{
			double value = shape == null || shape.Count == 0 ? 0 : shape.ValueFromKey(frequency);
			if (value != 0)
				_mft.SetModification(key, value, isGain, isMpo, lower, upper);
		}

		public void ApplyChanges()
		{
			_fitting.ApplyChanges();
		}

		/// <summary>The program's fitting strategy and the values of its features (HiFeature.ValueTexts), "ProgramN.feature.parameter=value" each.</summary>
		internal List<string> SettingTexts(bool all = false)
		{
			string owner = "Program" + ProgramID + ".";
			List<string> texts = new List<string> { owner + "FittingStrategy=" + FittingStrategy };
			foreach (Type t in ProgramFeatureTypes)
				if (Feature(t) != null)
					texts.AddRange(Feature(t).ValueTexts(all).ConvertAll(v => owner + Feature(t).Name + "." + v));
			texts.AddRange(_inputSelector.ValueTexts(all).ConvertAll(v => owner + _inputSelector.Name + "." + v));
			return texts;
		}

		/// <summary>Sets a value of SettingTexts: the strategy (feature null) or a parameter of the named feature.</summary>
		internal void SetSetting(string feature, string name, string text)
		{
			if (feature == null)
				FittingStrategy = (FittingStrategyType)Enum.Parse(typeof(FittingStrategyType), text);
			else if (feature == _inputSelector.Name)
				_inputSelector.SetValue(name, text);
			else
				foreach (HiFeature f in _features.Values)
					if (f.Name == feature)
						f.SetValue(name, text);
		}

		/// <summary>Tunes the program so that its gain matches the given real-ear insertion gain (mean difference to the target).</summary>
		public void ApplyRealEarTarget(FrequencyResponse realEarInsertionGain, FormulaID formula)
		{
			ResetFineTuning();
			if (realEarInsertionGain == null || realEarInsertionGain.Count == 0)
				return;
			double sum = 0;
			foreach (double f in FittingNode.Frequencies)
				sum += realEarInsertionGain.ValueFromKey(f) - _fitting.TargetGainAt(f);
			GainOffset = sum / FittingNode.Frequencies.Length;
		}

		public void ApplyRealEarTarget()
		{
			ResetFineTuning();
		}

		public void ResetFineTuning()
		{
			// a learnt volume correction applied to the gain goes with it
			_fitting.DataLoggingInterface.RestoreInitialValues(ProgramID);
			GainOffset = 0;
			MpoOffset = 0;
			_mft.Reset();
		}

		/// <summary>Applies the lines "modifier interface;frequency area;steps" of the file and writes the resulting gain to file.result.txt.</summary>
		public void RunAutomatedMFTModifierTests(string testFile)
		{
			RunTests(testFile, f => {
				Type type = typeof(IMFTModifier).Assembly.GetType("ZalleRo.AppPlatform.HIManager." + f[0]);
				IMFTModifier modifier = type == null ? null : _mft.GetModifier(type, (MFTModifierFrequencyArea)Enum.Parse(typeof(MFTModifierFrequencyArea), f[1]));
				if (modifier == null)
					return "unknown modifier";
				int steps = int.Parse(f[2]);
				if (!modifier.IsModificationPossible(steps))
					return "not possible";
				modifier.AddModification(steps);
				return "ok";
			});
		}

		/// <summary>Applies the lines "situation;modification;steps" of the file and writes the resulting gain to file.result.txt.</summary>
		public void RunAutomatedSTTModifierTests(string testFile)
		{
			RunTests(testFile, f => {
				SoundTypeModificationType modification = (SoundTypeModificationType)Enum.Parse(typeof(SoundTypeModificationType), f[1]);
				if (!_soundTypeTuning.IsSoundTypeModificationPossible(f[0], modification))
					return "not possible";
				_soundTypeTuning.ApplySoundTypeModification(f[0], modification, int.Parse(f[2]));
				return "ok";
			});
		}

		/// <summary>Applies the first solution for the lines "situation;problem" of the file and writes the resulting gain to file.result.txt.</summary>
		public void RunAutomatedAFTModifierTests(string testFile)
		{
			RunTests(testFile, f => {
				ISolutionInfo[] solutions = _soundTypeTuning.GetSolutions(f[1], f[0]);
				if (solutions.Length == 0)
					return "no solution";
				_soundTypeTuning.ApplySolution(solutions[0].SolutionId, f[0], 1);
				return solutions[0].SolutionId;
			});
		}

		private void RunTests(string testFile, Func<string[], string> step)
		{
			using (StreamWriter w = new StreamWriter(testFile + ".result.txt")) {
				foreach (string line in File.ReadAllLines(testFile)) {
					if (line.Trim().Length == 0 || line.StartsWith("#"))
						continue;
					string result;
					try {
						result = step(line.Split(';'));
					}
					catch (Exception ex) {
						result = ex.Message;
					}
					w.Write(line + " => " + result + " | gain:");
					foreach (double f in FittingNode.Frequencies)
						w.Write(" " + Math.Round(GainAt(f), 1));
					w.WriteLine();
				}
			}
		}

		/// <summary>Writes the output curves of the program for soft, moderate and loud input to the file.</summary>
		public void RunCurveDisplayTests(string fileName)
		{
			using (StreamWriter w = new StreamWriter(fileName)) {
				CurveArgs args = new CurveArgs { Type = CurveType.AidedIndex, Input = new double[] { 50, 65, 80 } };
				ITwoAssociationArray[] curves = GetCurves(args);
				for (int n = 0; n < curves.Length; n++)
					for (int i = 0; i < curves[n].Count; i++)
						w.WriteLine("{0};{1};{2}", args.Input[n], curves[n].Key[i], curves[n].Value[i]);
			}
		}

		public void DumpDisplayIOShape()
		{
			DumpDisplayIOShape(Path.Combine(Path.GetTempPath(), "IOShape_" + ProgramID + ".csv"));
		}

		public void DumpDisplayIOShape(string fileName)
		{
			using (StreamWriter w = new StreamWriter(fileName)) {
				w.WriteLine("Frequency;Input;Output");
				foreach (double f in FittingNode.Frequencies)
					for (int input = 30; input <= 90; input += 10)
						w.WriteLine("{0};{1};{2}", f, input, Math.Min(input + GainAt(f), MpoAt(f)));
			}
		}
	}
}
