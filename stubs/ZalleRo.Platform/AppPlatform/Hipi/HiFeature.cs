// Stand-in for the features of a simulated hearing instrument. One class serves every feature interface: an
// instance stands for one feature type and holds the parameters of that type, each with its range; values
// set are checked against the range and read back. The feature of both ears reads the left ear's feature and sets
// values on each ear's.
using System;
using System.Collections.Generic;
using System.Linq;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Hipi
{
	public class HiFeature : INoiseCancellerA, IWindNoiseCancellerA, IReverberationCancellerA, IFeedbackCancellerA,
		ISmartControlA, IInputSelectorA, IInputMixerA, IStreamInputMixerA, IFrequencyCompressionA, IWirelessA, IWirelessB,
		IWirelessC, IAcousticAckEqualizerA, IVolumeControlA, IVolumeToggleA, IManualVolumeControlA, IManualVolumeControlB,
		IManualToggleA, IParameterSwitchingA, IPlainModeA, IHookSelectorA, IServiceIntervalA, IBinauralStreamingManualProgA,
		IBinauralStreamingManualProgB, ISignalGeneratorA, IInputLevelMeasurementA, IAcousticAcknowledgeA, IRemoteControlA, IEnable
	{
		private static readonly string[] _strengths = { "Off", "Weak", "Moderate", "Strong" };
		private readonly Dictionary<string, object> _params = new Dictionary<string, object>();
		private readonly HiFeature[] _ears;
		private bool _enabled;
		private bool _ackEqEnabled;

		public HiFeature(Type featureType)
		{
			FeatureType = featureType;
			Name = featureType.Name.Substring(1);
			Enabled = true;
			AddDefaultParams();
		}

		/// <summary>The feature of both ears, of the left and the right ear's features.</summary>
		internal HiFeature(HiFeature left, HiFeature right)
		{
			FeatureType = left.FeatureType;
			Name = left.Name;
			_ears = new[] { left, right };
		}

		/// <summary>Of the feature of both ears: sets on each ear's feature and answers true.</summary>
		private bool OnEars(Action<HiFeature> set)
		{
			if (_ears == null)
				return false;
			foreach (HiFeature ear in _ears)
				set(ear);
			return true;
		}

		public event EventHandler ValueChanged;

		public Type FeatureType { get; private set; }
		public string Name { get; private set; }
		public string HIFeatureID { get { return Name; } }
		public bool Enabled { get { return _ears != null ? _ears[0].Enabled : _enabled; } set { if (!OnEars(f => f.Enabled = value)) _enabled = value; } }
		public bool AckEqEnabled { get { return _ears != null ? _ears[0].AckEqEnabled : _ackEqEnabled; } set { if (!OnEars(f => f.AckEqEnabled = value)) _ackEqEnabled = value; } }

		public ICollection<string> ParamNames { get { return _params.Keys; } }

		public object GetParam(string name)
		{
			if (_ears != null)
				return _ears[0].GetParam(name);
			object p;
			return _params.TryGetValue(name, out p) ? p : null;
		}

		/// <summary>The on/off states and the values of the parameters that can be set, where they differ from those of a
		/// new feature of the type (all of them, for undo, with all): "name=value" each (an array's entries as "index:value",
		/// separated by commas); SetValue takes them back.</summary>
		internal List<string> ValueTexts(bool all = false)
		{
			return all ? AllValueTexts() : AllValueTexts().Except(new HiFeature(FeatureType).AllValueTexts()).ToList();
		}

		private List<string> AllValueTexts()
		{
			List<string> texts = new List<string> { "Enabled=" + Enabled, "AckEqEnabled=" + AckEqEnabled };
			foreach (KeyValuePair<string, object> p in _params)
				if (p.Value is EnumParam || p.Value is IntParam || p.Value is BoolParam || (p.Value is ObjectParam && ((ObjectParam)p.Value).Value is IndexedEnumArray))
					texts.Add(p.Key + "=" + p.Value);
			return texts;
		}

		/// <summary>Sets the on/off state or parameter of that name to a value as ValueTexts gives it.</summary>
		internal void SetValue(string name, string text)
		{
			object p = GetParam(name);
			if (name == "Enabled")
				Enabled = bool.Parse(text);
			else if (name == "AckEqEnabled")
				AckEqEnabled = bool.Parse(text);
			else if (p is EnumParam)
				((EnumParam)p).Set(text);
			else if (p is IntParam)
				((IntParam)p).Set(int.Parse(text, System.Globalization.CultureInfo.InvariantCulture));
			else if (p is BoolParam)
				((BoolParam)p).Set(bool.Parse(text));
			else if (p is ObjectParam && ((ObjectParam)p).Value is IndexedEnumArray) {
				IndexedEnumArray array = new IndexedEnumArray(((IndexedEnumArray)((ObjectParam)p).Value).ElementRange);
				foreach (string entry in text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
					array.Add(int.Parse(entry.Substring(0, entry.IndexOf(':')), System.Globalization.CultureInfo.InvariantCulture), entry.Substring(entry.IndexOf(':') + 1));
				((ObjectParam)p).Value = array;
			}
		}

		private void AddDefaultParams()
		{
			string n = FeatureType.Name;
			if (n == "INoiseCancellerA" || n == "IWindNoiseCancellerA" || n == "IReverberationCancellerA"
				|| n == "IFeedbackCancellerA" || n == "ISmartControlA")
				AddEnum("Strength", _strengths, "Moderate");
			else if (n == "IInputSelectorA")
				AddEnum("SelectedInputSource", new[] { "Microphone", "TCoil", "Audio", "MicrophoneAndTCoil", "MicrophoneAndAudio" }, "Microphone");
			else if (n == "IInputMixerA" || n == "IStreamInputMixerA")
				AddInt("MicAttenuation", 0, 24, 2, 6);
			else if (n == "IFrequencyCompressionA") {
				AddInt("CutOffFrequency", 1500, 6000, 100, 4000);
				AddInt("Compression", 10, 40, 1, 20);
				Enabled = false;
			}
			else if (n == "IWirelessA") {
				AddBool("SynchToggle", true);
				AddBool("SynchVC", true);
			}
			else if (n == "IWirelessB")
				AddEnum("Mode", new[] { "Off", "ActiveLowRate", "ActiveHighRate" }, "ActiveHighRate");
			else if (n == "IWirelessC")
				AddBool("SynchVolToggle", true);
			else if (n == "IAcousticAckEqualizerA") {
				AddInt("EQCutOffFrequency", 500, 4000, 250, 1000);
				AddInt("GainCorrection", -12, 12, 1, 0);
			}
			else if (n == "IVolumeControlA" || n == "IVolumeToggleA") {
				// Up limit offset + range/2 (0 to +10 dB), down limit offset - range/2 (0 to -30 dB); +6/-6 dB at first.
				AddInt("Offset", -15, 5, 1, 0);
				AddInt("Range", 0, 40, 2, 12);
				AddEnum("StepSize", new[] { "1dB", "2dB", "4dB" }, "2dB");
			}
			else if (n == "IParameterSwitchingA")
				AddEnum("Speed", new[] { "veryslow", "slow", "moderate", "fast", "veryfast" }, "moderate");
			else if (n == "IPlainModeA")
				AddEnum("TestMode", new[] { "Off", "RealEar", "Coupler" }, "Off");
			else if (n == "IHookSelectorA")
				AddEnum("Impedance", new[] { "Standard", "Low", "High" }, "Standard");
			else if (n == "IServiceIntervalA")
				AddInt("Duration", 90, 270, 90, 180);
			else if (n == "IBinauralStreamingManualProgA")
				AddEnum("DirectionSelectionByToggle", new[] { "Off", "On" }, "Off");
			else if (n == "IBinauralStreamingManualProgB")
				AddEnum("BinauralStreamingEnabled", new[] { "Off", "On" }, "Off");
			else if (n == "IAcousticAcknowledgeA") {
				AddEnum("Pitch", new[] { "Low", "Medium", "High" }, "Medium");
				AddEnum("Intensity", new[] { "Soft", "Medium", "Loud" }, "Medium");
				IndexedEnumArray events = new IndexedEnumArray(new IndexedEnumElementRange(new EnumValueRange(new[] { "UserEvents", "EasyBeepEvents", "BatteryEvents" }), 3));
				events.Add(0, "BatteryEvents");
				_params["ActiveEventClasses"] = new ObjectParam("ActiveEventClasses", events);
				_params["DemonstrationEvents"] = new ObjectParam("DemonstrationEvents", new IntArray(new[] { 1, 2, 3 }));
			}
			else if (n == "IRemoteControlA")
				_params["AcceptedSerialNumbers"] = new IntArrayParam(8);
		}

		private void AddEnum(string name, string[] values, string defaultValue)
		{
			EnumValueRange range = new EnumValueRange(values);
			range.DefaultValue = defaultValue;
			_params[name] = new EnumParam(name, range);
		}

		private void AddInt(string name, int min, int max, int step, int value)
		{
			_params[name] = new IntParam(name, new IntValueRange(min, max, step), value);
		}

		private void AddBool(string name, bool value)
		{
			_params[name] = new BoolParam(name, new BoolValueRange(true, true), value);
		}

		private IEnumParam Enum(string name) { return (IEnumParam)GetParam(name); }
		private IIntParam Int(string name) { return (IIntParam)GetParam(name); }
		private IBoolParam Bool(string name) { return (IBoolParam)GetParam(name); }

		private void SetEnum(string name, string value)
		{
			if (OnEars(f => f.SetEnum(name, value)))
				return;
			EnumParam p = GetParam(name) as EnumParam;
			if (p == null)
				throw new InvalidOperationException(Name + " has no parameter " + name);
			p.Set(value);
			OnValueChanged();
		}

		private void SetInt(string name, int value)
		{
			if (OnEars(f => f.SetInt(name, value)))
				return;
			IntParam p = GetParam(name) as IntParam;
			if (p == null)
				throw new InvalidOperationException(Name + " has no parameter " + name);
			p.Set(value);
			OnValueChanged();
		}

		private void SetBool(string name, bool value)
		{
			if (OnEars(f => f.SetBool(name, value)))
				return;
			BoolParam p = GetParam(name) as BoolParam;
			if (p == null)
				throw new InvalidOperationException(Name + " has no parameter " + name);
			p.Set(value);
			OnValueChanged();
		}

		private void OnValueChanged()
		{
			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		public IEnumParam Strength { get { return Enum("Strength"); } }
		public void SetStrength(string value) { SetEnum("Strength", value); }
		public IEnumParam SelectedInputSource { get { return Enum("SelectedInputSource"); } }
		public void SetSelectedInputSource(string value) { SetEnum("SelectedInputSource", value); }
		public IIntParam MicAttenuation { get { return Int("MicAttenuation"); } }
		public void SetMicAttenuation(int value) { SetInt("MicAttenuation", value); }
		public IIntParam CutOffFrequency { get { return Int("CutOffFrequency"); } }
		public IIntParam Compression { get { return Int("Compression"); } }
		public void SetCutOffFrequency(int value) { SetInt("CutOffFrequency", value); }
		public void SetCompression(int value) { SetInt("Compression", value); }
		public IBoolParam SynchToggle { get { return Bool("SynchToggle"); } }
		public IBoolParam SynchVC { get { return Bool("SynchVC"); } }
		public void SetSynchToggle(bool value) { SetBool("SynchToggle", value); }
		public void SetSynchVC(bool value) { SetBool("SynchVC", value); }
		public IEnumParam Mode { get { return Enum("Mode"); } }
		public void SetMode(string value) { SetEnum("Mode", value); }
		/// <summary>The wireless network (pairing) of the instrument.</summary>
		public int NetworkID { get; private set; }
		public byte HIClass { get; private set; }
		public void SetNetworkID(int networkId) { NetworkID = networkId; OnValueChanged(); }
		public void SetHIClass(byte hiClass) { HIClass = hiClass; OnValueChanged(); }
		public IBoolParam SynchVolToggle { get { return Bool("SynchVolToggle"); } }
		public void SetSynchVolToggle(bool value) { SetBool("SynchVolToggle", value); }
		public IIntParam EQCutOffFrequency { get { return Int("EQCutOffFrequency"); } }
		public IIntParam GainCorrection { get { return Int("GainCorrection"); } }
		public void SetEQCutOffFrequency(int value) { SetInt("EQCutOffFrequency", value); }
		public void SetGainCorrection(int value) { SetInt("GainCorrection", value); }
		public void SetEQCutOffFrequency(double value) { SetInt("EQCutOffFrequency", (int)Math.Round(value)); }
		public void SetGainCorrection(double value) { SetInt("GainCorrection", (int)Math.Round(value)); }
		public IIntParam Offset { get { return Int("Offset"); } }
		public IIntParam Range { get { return Int("Range"); } }
		public IEnumParam StepSize { get { return Enum("StepSize"); } }
		public void SetOffset(int value) { SetInt("Offset", value); }
		public void SetRange(int value) { SetInt("Range", value); }
		public IEnumParam Speed { get { return Enum("Speed"); } }
		public void SetSpeed(string value) { SetEnum("Speed", value); }
		public IEnumParam TestMode { get { return Enum("TestMode"); } }
		public void SetTestMode(string value) { SetEnum("TestMode", value); }
		public IEnumParam Impedance { get { return Enum("Impedance"); } }
		public IIntParam Duration { get { return Int("Duration"); } }
		public void SetDuration(int value) { SetInt("Duration", value); }
		public IEnumParam DirectionSelectionByToggle { get { return Enum("DirectionSelectionByToggle"); } }
		public void SetDirectionSelectionByToggle(string value) { SetEnum("DirectionSelectionByToggle", value); }
		public IEnumParam BinauralStreamingEnabled { get { return Enum("BinauralStreamingEnabled"); } }
		public void SetBinauralStreamingEnabled(string value) { SetEnum("BinauralStreamingEnabled", value); }

		public IEnumParam Pitch { get { return Enum("Pitch"); } }
		public IEnumParam Intensity { get { return Enum("Intensity"); } }
		public void SetPitch(string value) { SetEnum("Pitch", value); }
		public void SetIntensity(string value) { SetEnum("Intensity", value); }
		public IParam ActiveEventClasses { get { return (IParam)GetParam("ActiveEventClasses"); } }
		public IParam DemonstrationEvents { get { return (IParam)GetParam("DemonstrationEvents"); } }

		public void SetActiveEventClasses(IIndexedEnumArray activeEventClasses)
		{
			if (OnEars(f => f.SetActiveEventClasses(activeEventClasses)))
				return;
			((ObjectParam)GetParam("ActiveEventClasses")).Value = activeEventClasses;
			OnValueChanged();
		}

		/// <summary>The last acknowledge beep played on the instrument.</summary>
		public int LastDemonstratedEvent { get; private set; }

		public void Demonstrate(int eventCode)
		{
			LastDemonstratedEvent = eventCode;
		}

		public IIntArrayParam AcceptedSerialNumbers { get { return (IIntArrayParam)GetParam("AcceptedSerialNumbers"); } }

		/// <summary>While learning, a remote control pressed near the instrument is recorded (see RecordRemoteControl):
		/// the simulated programming interface's remote control is pressed as learning starts.</summary>
		public bool IsLearning { get; private set; }
		private int _recordedSerialNumber;

		public void SetIntoLearningMode(bool learning)
		{
			IsLearning = learning;
			if (learning) {
				_recordedSerialNumber = 0;
				RecordRemoteControl(SimulatedProgrammingInterface.RemoteControlSerialNumber);
			}
		}

		public void RecordRemoteControl(int serialNumber)
		{
			if (IsLearning)
				_recordedSerialNumber = serialNumber;
		}

		public bool RecordedSerialNumber(ref uint serialNumber)
		{
			int value = 0;
			if (!RecordedSerialNumber(ref value))
				return false;
			serialNumber = (uint)value;
			return true;
		}

		public bool RecordedSerialNumber(ref int serialNumber)
		{
			if (_recordedSerialNumber == 0)
				return false;
			serialNumber = _recordedSerialNumber;
			return true;
		}

		/// <summary>Maps an input frequency to the output frequency: above the cut-off it is compressed by the ratio (Compression / 10).</summary>
		public double Compress(double frequency)
		{
			int cutOff = CutOffFrequency.Value;
			if (!Enabled || frequency <= cutOff)
				return frequency;
			return cutOff + (frequency - cutOff) * 10.0 / Compression.Value;
		}
	}
}
