// Stand-in for the platform's voice messages: the events of the instruments (one per program selector, named
// "Prg.<selector>", and the device events), each switched on or off; applying writes the choice to the
// simulated instruments, which also record the last message demonstrated.
using System;
using System.Collections.Generic;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.HIManager
{
	public class VoiceMessageProvider : IVoiceMessageProvider
	{
		private static readonly string[] _deviceEvents = { "PowerManagement", "WWReplacement", "ServiceInterval" };
		private readonly List<IVoiceMessageEvent> _events = new List<IVoiceMessageEvent>();
		private readonly Dictionary<ProgramSelectorID, IVoiceMessageEvent> _programEvents = new Dictionary<ProgramSelectorID, IVoiceMessageEvent>();
		private readonly EnumValueRange _intensities = new EnumValueRange(new[] { "Soft", "Medium", "Loud" });
		private readonly string[] _intensity = { "Medium", "Medium" };

		private class VoiceMessageEvent : IVoiceMessageEvent
		{
			public VoiceMessageEvent(string name)
			{
				Name = name;
				Enabled = true;
			}

			public string Name { get; private set; }
			public bool Enabled { get; set; }
		}

		private readonly Func<bool> _supported;

		public VoiceMessageProvider(Func<bool> supported)
		{
			_supported = supported;
			foreach (ProgramSelectorID s in new[] { ProgramSelectorID.Unknown, ProgramSelectorID.ProgramA, ProgramSelectorID.ProgramB, ProgramSelectorID.ProgramC,
				ProgramSelectorID.ProgramD, ProgramSelectorID.ProgramAdvanced }) {
				VoiceMessageEvent e = new VoiceMessageEvent("Prg." + s);
				_programEvents[s] = e;
				_events.Add(e);
			}
			foreach (string name in _deviceEvents)
				_events.Add(new VoiceMessageEvent(name));
			SetToDefault();
		}

		public bool IsVoiceMessageSupported { get { return _supported(); } }
		public bool Enabled { get; set; }
		public string CurrentLanguage { get; set; }
		public string CurrentSex { get; set; }
		public IList<IVoiceMessageEvent> VoiceMessageEvents { get { return _events; } }

		public IVoiceMessageEvent GetVoiceMessageEvent(ProgramSelectorID programSelector)
		{
			IVoiceMessageEvent e;
			return _programEvents.TryGetValue(programSelector, out e) ? e : null;
		}

		public bool IsProgramEvent(IVoiceMessageEvent voiceMessageEvent)
		{
			return _programEvents.ContainsValue(voiceMessageEvent);
		}

		public IEnumValueRange GetIntensityValueRange(Side side)
		{
			return _intensities;
		}

		public string GetIntensity(Side side)
		{
			return _intensity[side == Side.Right ? 1 : 0];
		}

		public void SetIntensity(Side side, string intensity)
		{
			if (!_intensities.IsInRange(intensity))
				throw new ArgumentOutOfRangeException("intensity", intensity, "Not a voice message intensity.");
			foreach (Side s in new[] { Side.Left, Side.Right })
				if (side == Side.Both || side == s)
					_intensity[(int)s] = intensity;
		}

		public void Demonstrate(IVoiceMessageEvent voiceMessageEvent, Side side)
		{
			foreach (Side s in new[] { Side.Left, Side.Right }) {
				if (side != Side.Both && side != s)
					continue;
				SimulatedInstrument instrument = SimulatedProgrammingInterface.Get(s);
				if (instrument == null)
					throw new FittingDeviceConnectionLostException(s);
				instrument.Memory["VoiceMessage.Demonstrated"] = voiceMessageEvent.Name;
			}
		}

		public void SetToDefault()
		{
			Enabled = true;
			CurrentLanguage = "en";
			CurrentSex = "Female";
			foreach (IVoiceMessageEvent e in _events)
				e.Enabled = true;
			_intensity[0] = _intensity[1] = "Medium";
		}

		/// <summary>The voice messages' settings: "Enabled=value", "Language=value", "Sex=value", "Intensity.Left=value",
		/// "Intensity.Right=value" and each event's "Event.name=enabled", separated by ';'.</summary>
		internal string SettingsText()
		{
			List<string> texts = new List<string> { "Enabled=" + Enabled, "Language=" + CurrentLanguage, "Sex=" + CurrentSex,
				"Intensity.Left=" + _intensity[0], "Intensity.Right=" + _intensity[1] };
			foreach (IVoiceMessageEvent e in _events)
				texts.Add("Event." + e.Name + "=" + e.Enabled);
			return string.Join(";", texts.ToArray());
		}

		/// <summary>Takes back the settings of a SettingsText.</summary>
		internal void TakeSettings(string text)
		{
			foreach (string entry in text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)) {
				string key = entry.Substring(0, entry.IndexOf('=')), value = entry.Substring(entry.IndexOf('=') + 1);
				if (key == "Enabled")
					Enabled = bool.Parse(value);
				else if (key == "Language")
					CurrentLanguage = value;
				else if (key == "Sex")
					CurrentSex = value;
				else if (key.StartsWith("Intensity."))
					SetIntensity(key == "Intensity.Right" ? Side.Right : Side.Left, value);
				else
					foreach (IVoiceMessageEvent e in _events)
						if ("Event." + e.Name == key)
							e.Enabled = bool.Parse(value);
			}
		}

		public void ApplyChanges()
		{
			foreach (SimulatedInstrument instrument in SimulatedProgrammingInterface.Instruments) {
				instrument.Memory["VoiceMessage.Enabled"] = Enabled;
				instrument.Memory["VoiceMessage.Language"] = CurrentLanguage;
				instrument.Memory["VoiceMessage.Sex"] = CurrentSex;
				instrument.Memory["VoiceMessage.Intensity"] = _intensity[(int)instrument.Side];
				foreach (IVoiceMessageEvent e in _events)
					instrument.Memory["VoiceMessage." + e.Name] = e.Enabled;
			}
		}
	}
}
