// Stand-in for the platform's fitting of one side: the programs and features of the selected instrument, the
// hearing loss the fitting was calculated from and the target gain derived from it by a plain rule per formula.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public class FittingNode : IFittingNode, IFeatureAccess
	{
		public static readonly double[] Frequencies = { 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000 };

		public static readonly Type[] DeviceFeatureTypes = {
			typeof(IWirelessA), typeof(IWirelessB), typeof(IWirelessC), typeof(IVolumeControlA), typeof(IVolumeToggleA),
			typeof(IManualVolumeControlA), typeof(IManualVolumeControlB), typeof(IManualToggleA), typeof(IHookSelectorA),
			typeof(IAcousticAckEqualizerA), typeof(IAcousticAcknowledgeA), typeof(IRemoteControlA), typeof(IServiceIntervalA), typeof(IInputLevelMeasurementA),
		};

		private readonly List<ProgramNode> _programs = new List<ProgramNode>();
		private readonly Dictionary<Type, HiFeature> _features = new Dictionary<Type, HiFeature>();
		private readonly Dictionary<string, HiFeature> _addedFeatures = new Dictionary<string, HiFeature>();
		private readonly InSituNode _inSituNode;
		private double[] _hearingLoss = new double[Frequencies.Length];
		private ComposedHiid _hiid;
		private DataLoggingProvider _dataLogging;
		private bool _dirty;

		public FittingNode(Side side, ComposedHiid hiid)
		{
			Side = side;
			_hiid = hiid;
			FineTuningProgramCouplingType = ProgramCouplingType.Independent;
			foreach (Type t in DeviceFeatureTypes)
				_features[t] = t == typeof(IRemoteControlA) ? new RemoteControl() : new HiFeature(t);
			_inSituNode = new InSituNode(this);
			UpdateHookImpedances();
			UpdateManualToggle();
			AddProgram(new ProgramItem(ProgramTypeBaseType.Universal, ProgramTypeBaseType.Base) { ProgramSelector = ProgramSelectorID.AutoPilot });
			ActiveProgramId = BaseProgramId;
		}

		public event MPOChangedDelegate MPOChangedCallback;

		/// <summary>The client's data logging history that UpdateDataLoggingHistory records into.</summary>
		public DataLoggingHistoryNode History { get; set; }

		public IDataLoggingProvider DataLoggingInterface
		{
			get
			{
				if (_dataLogging == null)
					_dataLogging = new DataLoggingProvider(this);
				return _dataLogging;
			}
		}

		public void UpdateDataLoggingHistory(IDataLoggingProvider provider)
		{
			if (History != null && provider != null)
				History.Record(this, provider);
		}

		public Side Side { get; private set; }
		public ComposedHiid ComposedHiid { get { return _hiid; } }
		/// <summary>The fitting of the other ear when both ears are fitted.</summary>
		public FittingNode Partner { get; set; }
		public bool IsBinaural { get { return Partner != null; } }

		public IFittingNode this[Side side]
		{
			get
			{
				if (side == Side) return this;
				return Partner != null && Partner.Side == side ? Partner : null;
			}
		}

		/// <summary>True when the programming interface reaches the instrument of this fitting (of both ears when binaural).</summary>
		public bool IsFittingDeviceConnected()
		{
			return SimulatedProgrammingInterface.IsConnected && SimulatedProgrammingInterface.Get(Side) != null
				&& (Partner == null || SimulatedProgrammingInterface.Get(Partner.Side) != null);
		}

		/// <summary>The receiver was chosen by the factory when the instrument carries the option for it.</summary>
		public bool IsReceiverSelectedByFactoryTuning()
		{
			return _hiid != null && System.Array.IndexOf(_hiid.Options, "FactoryReceiver") >= 0;
		}
		public bool IsDirty { get { return _dirty; } }
		public ushort ActiveProgramId { get; set; }
		public ushort BaseProgramId { get { return _programs[0].ProgramID; } }
		public IProgramNode BaseProgramNode { get { return _programs[0]; } }
		/// <summary>The base program, then the others by their slot (access method), as the program manager holds them: not in
		/// the order they were made (Export settings writes them in this order, and Import settings puts them on the free slots so).</summary>
		public IProgramNode[] ProgramNodes { get { return _programs.Take(1).Concat(_programs.Skip(1).OrderBy(p => p.ProgramItem.ProgramSelector)).ToArray(); } }
		public ProgramCouplingType FineTuningProgramCouplingType { get; set; }
		public bool ExtendedRangeEnabled { get; set; }
		/// <summary>The product data of the fitted model (null for a model outside the catalogue).</summary>
		internal IHiSelectionInfo Model { get { return _hiid == null ? null : ProductCatalog.FindByHiid(_hiid.Id); } }
		internal bool IsPremium { get { return Model != null && Model.Category == HiCategory.Premium; } }
		private bool ModelHas(SelectionFeatureInfo feature) { return Model != null && Model.HasFeature(feature); }
		/// <summary>Power models have the extended gain range.</summary>
		public bool HasExtendedRange { get { return ModelHas(SelectionFeatureInfo.Power); } }
		public bool IsInExtendedRange { get { return ExtendedRangeEnabled; } }
		public bool HasEasyTC { get { return HasTCoil; } }
		public bool HasFM { get { return ModelHas(SelectionFeatureInfo.FM); } }
		public bool HasTCoil { get { return ModelHas(SelectionFeatureInfo.T_Coil); } }
		public bool HasRemoteControl { get { return IsFeatureAvailable(typeof(IWirelessB)); } }
		public bool HasPairingId { get { return PairingIdNetworkId != 0; } }
		/// <summary>The pairing class of the model: its style, counted from 1.</summary>
		public byte PairingIdHiClass { get { return (byte)(Model == null ? 0 : (int)Model.Style + 1); } }
		public int PairingIdNetworkId { get; set; }
		/// <summary>Premium and power models compress frequencies.</summary>
		public bool IsFrequencyCompressionSupported { get { return Model != null && (Model.Category == HiCategory.Premium || ModelHas(SelectionFeatureInfo.Power)); } }
		public bool? AutoPilotHasAudibilitySetting { get; set; }

		public bool IsFrCEnabled
		{
			get
			{
				IFrequencyCompressionA frc = _programs[0].GetFeature<IFrequencyCompressionA>();
				return frc != null && frc.Enabled;
			}
		}

		/// <summary>Sets the hearing loss (dB HL at Frequencies) that the fitting is calculated from.</summary>
		public void SetHearingLoss(double[] hearingLoss)
		{
			_hearingLoss = (double[])hearingLoss.Clone();
			_dirty = true;
		}

		public double HearingLossAt(double frequency)
		{
			return new TwoAssociationArray(Frequencies, _hearingLoss).ValueFromKey(frequency);
		}

		/// <summary>The client's fitting formula for this ear (set by the client that made the fitting).</summary>
		public Func<string> TargetFormula { get; set; }

		/// <summary>Target gain of this stand-in, a plain rule of its own per formula: half the hearing loss (half-gain
		/// rule) for the adaptive formula, a third (one-third-gain rule) for NAL-NL1, a third plus 3 dB from 2 kHz for
		/// NAL-NL2, 60 % for DSL v5, 60 % less 3 dB for DSL m[i/o], half plus 5 dB from 2 kHz for CAM2.</summary>
		public double TargetGainAt(double frequency)
		{
			double loss = HearingLossAt(frequency);
			switch (TargetFormula == null ? null : TargetFormula())
			{
				case "NAL_NL1": return loss / 3;
				case "NAL_NL2": return loss / 3 + (frequency >= 2000 ? 3 : 0);
				case "DSL5": return 0.6 * loss;
				case "DSLMPO80i": return Math.Max(0, 0.6 * loss - 3);
				case "CAM2A": return 0.5 * loss + (frequency >= 2000 ? 5 : 0);
				default: return 0.5 * loss;
			}
		}

		/// <summary>Maximum output: 100 dB SPL plus a third of the loss, at most 130 dB SPL.</summary>
		public double MpoAt(double frequency)
		{
			return Math.Min(130, 100 + HearingLossAt(frequency) / 3);
		}

		public ProgramNode AddProgram(IProgramItem item)
		{
			ushort id = (ushort)(_programs.Count == 0 ? 1 : _programs[_programs.Count - 1].ProgramID + 1);
			ProgramNode program = new ProgramNode(this, id, item);
			if (item.ProgramId == 0)
				item.SetProgramId(id);
			_programs.Add(program);
			_dirty = true;
			return program;
		}

		public void RemoveProgram(ushort programId)
		{
			if (programId == BaseProgramId)
				throw new InvalidOperationException("The base program cannot be removed.");
			_programs.RemoveAll(p => p.ProgramID == programId);
			if (ActiveProgramId == programId)
				ActiveProgramId = BaseProgramId;
			_dirty = true;
		}

		/// <summary>Puts a program removed back in its place by id, instead of a program that took its id since.</summary>
		internal void PutProgram(ProgramNode program)
		{
			_programs.RemoveAll(p => p.ProgramID == program.ProgramID);
			int index = _programs.FindIndex(p => p.ProgramID > program.ProgramID);
			_programs.Insert(index < 0 ? _programs.Count : index, program);
			_dirty = true;
		}

		public IProgramNode GetProgramNode(int programId)
		{
			return programId < 0 || programId > ushort.MaxValue ? null : GetProgramNode((ushort)programId);
		}

		public IProgramNode GetProgramNode(ushort programId)
		{
			foreach (ProgramNode program in _programs)
				if (program.ProgramID == programId)
					return program;
			return null;
		}

		public ushort[] GetProgramIDs(ProgramCategory category)
		{
			List<ushort> ids = new List<ushort>();
			foreach (ProgramNode program in _programs) {
				bool main = program.ProgramItem.ProgramSelector != ProgramSelectorID.SelectorIDUnknown;
				if (category == ProgramCategory.All || (category == ProgramCategory.Main && main)
					|| (category == ProgramCategory.MicroMemo && !program.ProgramItem.IsNoneProgram)
					|| (category == ProgramCategory.Binaural && IsBinaural))
					ids.Add(program.ProgramID);
			}
			return ids.ToArray();
		}

		/// <summary>Programs whose feature follows the one of the active program: all programs that have the feature.</summary>
		public ushort[] GetProgramsIDsCoupledFeature(Type featureType)
		{
			List<ushort> ids = new List<ushort>();
			foreach (ProgramNode program in _programs)
				if (program.IsFeatureAvailable(featureType))
					ids.Add(program.ProgramID);
			return ids.ToArray();
		}

		public List<ushort> GetProgramsIDsCoupledMpo()
		{
			List<ushort> ids = new List<ushort>();
			if (FineTuningProgramCouplingType != ProgramCouplingType.Independent)
				foreach (ProgramNode program in _programs)
					ids.Add(program.ProgramID);
			else
				ids.Add(ActiveProgramId);
			return ids;
		}

		public void SetMpoOffset(ushort programId, double offset)
		{
			List<ushort> ids = GetProgramsIDsCoupledMpo().Contains(programId) ? GetProgramsIDsCoupledMpo() : new List<ushort> { programId };
			MPOChangedDelegateEventArgs args = new MPOChangedDelegateEventArgs(offset);
			foreach (ushort id in ids) {
				ProgramNode program = (ProgramNode)GetProgramNode(id);
				double steps = offset - program.MpoOffset;
				program.MpoOffset = offset;
				if (id != programId)
					args.LinkedPrograms.Add(new LinkedProgramIoShapeModificationInfo(id, Frequencies[0], Frequencies[Frequencies.Length - 1], steps));
			}
			if (MPOChangedCallback != null)
				MPOChangedCallback(Side, programId, args);
			_dirty = true;
		}

		public bool IsFeatureAvailable(Type featureType)
		{
			return featureType != null && (_features.ContainsKey(featureType) || _programs[0].IsFeatureAvailable(featureType));
		}

		public IHIFeature GetFeature(Type featureType)
		{
			HiFeature feature;
			if (featureType != null && _features.TryGetValue(featureType, out feature))
				return feature;
			return _programs[0].GetFeature(featureType);
		}

		public T GetFeature<T>() where T : class
		{
			return GetFeature(typeof(T)) as T;
		}

		/// <summary>Version of the fitting application that last wrote the instrument; null when it was this one.</summary>
		public ZalleRo.AppFramework.Utils.CommonTools.VersionInt FittedWithAppVersion { get; set; }

		public bool IsHiFittedWithOldAppVersion(ZalleRo.AppFramework.Utils.CommonTools.VersionInt version)
		{
			return FittedWithAppVersion != null && version != null && FittedWithAppVersion.CompareTo(version) < 0;
		}

		public bool IsFeatureSupported(string featureTag)
		{
			return featureTag != null && featureTag.StartsWith("SignalGenerator.");
		}

		public IHIFeature AddFeature(string featureTag)
		{
			if (!IsFeatureSupported(featureTag))
				throw new ArgumentException("Feature not supported: " + featureTag);
			HiFeature feature;
			if (!_addedFeatures.TryGetValue(featureTag, out feature)) {
				feature = new HiFeature(typeof(ISignalGeneratorA));
				_addedFeatures[featureTag] = feature;
			}
			return feature;
		}

		public void RemoveFeature(IHIFeature feature)
		{
			foreach (KeyValuePair<string, HiFeature> entry in _addedFeatures)
				if (entry.Value == feature) {
					_addedFeatures.Remove(entry.Key);
					return;
				}
		}

		public bool GetHasTuning(TuningType tuningType)
		{
			foreach (ProgramNode program in _programs)
				if (program.GainOffset != 0 || program.MpoOffset != 0 || program.Mft.IsModified)
					return true;
			return false;
		}

		public IInSituNode GetInSituNode()
		{
			return _inSituNode;
		}

		/// <summary>Rule of this stand-in: the more loss at low frequencies, the more closed the vent.</summary>
		public Vent GetAcousticOptimizedVent()
		{
			double lowLoss = (HearingLossAt(250) + HearingLossAt(500)) / 2;
			if (lowLoss < 30)
				return Vent.Open;
			if (lowLoss < 50)
				return Vent.OpenSingle_S3d5;
			return Vent.Closed;
		}

		public Vent GetAcousticOptimizedVentForFittingAOV(VentCategory category, double aovMass)
		{
			if (category == VentCategory.Closed || category == VentCategory.ClosedFitting)
				return Vent.Closed;
			return aovMass > 0 && GetAcousticOptimizedVent() == Vent.Closed ? Vent.Closed_S2 : GetAcousticOptimizedVent();
		}

		public void CalculateAndSetAcousticAckEqualizer()
		{
			foreach (ProgramNode program in _programs)
				CalculateAndSetAcousticAckEqualizer(program.ProgramID);
		}

		/// <summary>The acknowledge tones are corrected by the gain the program gives at the equalizer's cut-off.</summary>
		public void CalculateAndSetAcousticAckEqualizer(ushort programId)
		{
			IAcousticAckEqualizerA eq = _features[typeof(IAcousticAckEqualizerA)];
			ProgramNode program = (ProgramNode)GetProgramNode(programId);
			if (program == null || !eq.AckEqEnabled)
				return;
			int correction = (int)Math.Round(-program.GainAt(eq.EQCutOffFrequency.Value) / 2);
			correction = Math.Max(eq.GainCorrection.DynamicRange.MinValue, Math.Min(eq.GainCorrection.DynamicRange.MaxValue, correction));
			eq.SetGainCorrection(correction);
		}

		public void ApplyChanges()
		{
			SimulatedInstrument instrument = SimulatedProgrammingInterface.Get(Side);
			if (instrument != null) {
				foreach (ProgramNode program in _programs) {
					instrument.Memory["Program" + program.ProgramID + ".GainOffset"] = program.GainOffset;
					instrument.Memory["Program" + program.ProgramID + ".MpoOffset"] = program.MpoOffset;
					instrument.Memory["Program" + program.ProgramID + ".NoiseCanceller.Strength"] = ((INoiseCancellerA)program.GetFeature(typeof(INoiseCancellerA))).Strength.Value;
				}
				instrument.LastWrite = DateTime.Now;
			}
			_dirty = false;
		}

		public void AudiogramChanged()
		{
			_dirty = true;
		}

		/// <summary>The present fine tuning becomes the baseline of the changes the modifiers show.</summary>
		public void ResetActualModifier()
		{
			foreach (ProgramNode program in _programs)
				program.Mft.ResetBaseline();
		}

		public void ResetFineTuning()
		{
			foreach (ProgramNode program in _programs)
				program.ResetFineTuning();
			_dirty = true;
		}

		public void RebootHI(bool restoreMeasurementSettings)
		{
			SimulatedInstrument instrument = SimulatedProgrammingInterface.Get(Side);
			if (instrument == null)
				throw new FittingDeviceConnectionLostException(Side);
			instrument.Muted = false;
		}

		public void ReconfigureHipVersion(string hiid, string[] options)
		{
			_hiid = new ComposedHiid(hiid, options);
			UpdateHookImpedances();
			UpdateManualToggle();
		}

		/// <summary>Only a model with a program toggle or a push button has the manual toggle feature (on at first); a push
		/// button has the push-button volume toggle, a toggle the binaural manual volume control (both on at first).</summary>
		private void UpdateManualToggle()
		{
			string id = _hiid == null ? null : _hiid.Id;
			bool toggle = ProductCatalog.HasProgramSelector(id, ProgramSelectorID.Toggle);
			bool pushButton = ProductCatalog.HasProgramSelector(id, ProgramSelectorID.PushButton);
			UpdateFeature(typeof(IManualToggleA), toggle || pushButton);
			UpdateFeature(typeof(IVolumeToggleA), pushButton);
			UpdateFeature(typeof(IManualVolumeControlB), toggle);
		}

		private void UpdateFeature(Type featureType, bool modelHasIt)
		{
			if (!modelHasIt)
				_features.Remove(featureType);
			else if (!_features.ContainsKey(featureType))
				_features[featureType] = new HiFeature(featureType);
		}

		/// <summary>The hook selector offers the slim tube ("SlimTube") only while the instrument's model and firmware take one.</summary>
		private void UpdateHookImpedances()
		{
			EnumValueRange range = (EnumValueRange)((IHookSelectorA)_features[typeof(IHookSelectorA)]).Impedance.DynamicRange;
			if (ProductCatalog.TakesSlimTube(_hiid == null ? null : _hiid.Id))
				range.Add("SlimTube", (byte)range.Length);
			else
				range.Remove("SlimTube");
		}

		public void StartTalkToEndUser(ref IWorkflowContext workflowContext)
		{
			SimulatedInstrument instrument = SimulatedProgrammingInterface.Get(Side);
			if (instrument != null)
				instrument.Muted = false;
		}

		public void DumpFeatures(string fileName, bool append, string historyFileName)
		{
			using (StreamWriter w = new StreamWriter(fileName, append)) {
				foreach (KeyValuePair<Type, HiFeature> f in _features)
					DumpFeature(w, "Device", f.Value);
				foreach (ProgramNode program in _programs)
					foreach (Type t in ProgramNode.ProgramFeatureTypes)
						if (program.IsFeatureAvailable(t))
							DumpFeature(w, "Program" + program.ProgramID, (HiFeature)program.GetFeature(t));
			}
			if (!string.IsNullOrEmpty(historyFileName))
				DumpStatus(historyFileName);
		}

		/// <summary>Writes the status of the ear's instrument: its identity, firmware, last write and memory.</summary>
		private void DumpStatus(string fileName)
		{
			SimulatedInstrument instrument = SimulatedProgrammingInterface.Get(Side);
			using (StreamWriter w = new StreamWriter(fileName, false)) {
				w.WriteLine("Side;{0}", Side);
				if (instrument == null) {
					w.WriteLine("Instrument;none");
					return;
				}
				w.WriteLine("Product;{0}", instrument.ProductId);
				w.WriteLine("Name;{0}", instrument.Name);
				w.WriteLine("SerialNumber;{0}", instrument.SerialNumber);
				w.WriteLine("Firmware;{0}", instrument.FirmwareVersion);
				w.WriteLine("LastWrite;{0:o}", instrument.LastWrite);
				foreach (KeyValuePair<string, object> entry in instrument.Memory)
					w.WriteLine("Memory;{0};{1}", entry.Key, entry.Value);
			}
		}

		private static void DumpFeature(StreamWriter w, string owner, HiFeature feature)
		{
			foreach (string name in feature.ParamNames)
				w.WriteLine("{0};{1};{2};{3}", owner, feature.Name, name, feature.GetParam(name));
		}

		/// <summary>The values of the features, one "owner;feature;parameter;value" line each: of the programs or of the device.</summary>
		public string[] GetExportList(ExportType exportType)
		{
			List<string> lines = new List<string>();
			if (exportType == ExportType.SYSTEM_PROGRAM) {
				foreach (KeyValuePair<Type, HiFeature> f in _features)
					foreach (string name in f.Value.ParamNames)
						lines.Add("Device;" + f.Value.Name + ";" + name + ";" + f.Value.GetParam(name));
			}
			else {
				foreach (ProgramNode program in _programs)
					foreach (Type t in ProgramNode.ProgramFeatureTypes) {
						HiFeature feature = (HiFeature)program.GetFeature(t);
						if (feature != null)
							foreach (string name in feature.ParamNames)
								lines.Add("Program" + program.ProgramID + ";" + feature.Name + ";" + name + ";" + feature.GetParam(name));
					}
			}
			return lines.ToArray();
		}

		/// <summary>The settings of the fitting: the values of its features ("Device.feature.parameter=value") and those
		/// of each program (ProgramNode.SettingTexts), separated by ';'; with all, every value (HiFeature.ValueTexts).</summary>
		internal string SettingsText(bool all = false)
		{
			List<string> texts = new List<string>();
			foreach (Type t in DeviceFeatureTypes)
				if (_features.ContainsKey(t))
					texts.AddRange(_features[t].ValueTexts(all).ConvertAll(v => "Device." + _features[t].Name + "." + v));
			foreach (ProgramNode program in _programs)
				texts.AddRange(program.SettingTexts(all));
			return string.Join(";", texts.ToArray());
		}

		/// <summary>Takes back the settings of a SettingsText, where the feature or program is there.</summary>
		internal void RestoreSettings(string text)
		{
			foreach (string entry in text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)) {
				string[] key = entry.Substring(0, entry.IndexOf('=')).Split(new[] { '.' }, 3);
				string value = entry.Substring(entry.IndexOf('=') + 1);
				if (key[0] == "Device") {
					foreach (HiFeature f in _features.Values)
						if (f.Name == key[1])
							f.SetValue(key[2], value);
				}
				else {
					IProgramNode program = GetProgramNode(int.Parse(key[0].Substring("Program".Length)));
					if (program != null)
						((ProgramNode)program).SetSetting(key.Length == 2 ? null : key[1], key.Length == 2 ? null : key[2], value);
				}
			}
		}

		public void DumpFeedbackMeasurement(string fileName)
		{
			File.WriteAllText(fileName, _inSituNode.FeedbackManager.DumpThreshold());
		}
	}
}
