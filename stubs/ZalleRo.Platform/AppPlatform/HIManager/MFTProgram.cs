// Stand-in for the platform's fine tuning of one program: the modifiers by kind and level of detail (0: broadband,
// 1: low/mid/high, 2 and more: also very high) and the changes they made, which the program's gain and maximum
// output follow in the frequency areas of the modifiers. The change a modifier shows is counted from a baseline
// that the screens reset when they load (ResetActualModifier).
using System;
using System.Collections.Generic;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.HIManager
{
	public class MFTProgram : IMFTInterface
	{
		private readonly Dictionary<string, double> _values = new Dictionary<string, double>();
		private readonly Dictionary<string, double[]> _gainBands = new Dictionary<string, double[]>();
		private readonly Dictionary<string, double[]> _mpoBands = new Dictionary<string, double[]>();
		private readonly Dictionary<string, double> _baseline = new Dictionary<string, double>();

		public MFTProgram(ushort programId)
		{
			ProgramID = programId;
		}

		public ushort ProgramID { get; private set; }

		/// <summary>Switches the program's frequency compression; set by the program to its feature.</summary>
		public Action<bool> SetFrequencyCompression { get; set; }

		/// <summary>Tells whether the program has frequency compression; set by the program to its model's.</summary>
		public Func<bool> HasFrequencyCompression { get; set; }

		public bool FrequencyCompressionEnabled
		{
			set
			{
				if (SetFrequencyCompression != null)
					SetFrequencyCompression(value);
			}
		}

		public event EventHandler Changed;

		public double GetModification(string key)
		{
			double value;
			return _values.TryGetValue(key, out value) ? value : 0;
		}

		public void SetModification(string key, double value, bool isGain, bool isMpo, double lower, double upper)
		{
			_values[key] = value;
			if (isGain)
				_gainBands[key] = new[] { lower, upper, value };
			if (isMpo)
				_mpoBands[key] = new[] { lower, upper, value };
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		public void Reset()
		{
			_values.Clear();
			_gainBands.Clear();
			_mpoBands.Clear();
		}

		/// <summary>True when a modifier is not at zero.</summary>
		public bool IsModified
		{
			get
			{
				foreach (double value in _values.Values)
					if (value != 0)
						return true;
				return false;
			}
		}

		/// <summary>The change of the modifier since the baseline.</summary>
		public double GetChange(string key)
		{
			double baseline;
			return GetModification(key) - (_baseline.TryGetValue(key, out baseline) ? baseline : 0);
		}

		/// <summary>The present values become the baseline of the changes shown.</summary>
		public void ResetBaseline()
		{
			_baseline.Clear();
			foreach (KeyValuePair<string, double> value in _values)
				_baseline[value.Key] = value.Value;
		}

		/// <summary>Takes over the modifications of the other program (copy, undo).</summary>
		public void CopyFrom(MFTProgram other)
		{
			Copy(other._values, _values);
			Copy(other._gainBands, _gainBands);
			Copy(other._mpoBands, _mpoBands);
		}

		private static void Copy<T>(Dictionary<string, T> from, Dictionary<string, T> to)
		{
			to.Clear();
			foreach (KeyValuePair<string, T> item in from)
				to[item.Key] = item.Value is double[] ? (T)((double[])(object)item.Value).Clone() : item.Value;
		}

		/// <summary>The modifications as text, equal for equal modifications; set, the program takes the modifications of the text.</summary>
		public string State
		{
			get
			{
				List<string> keys = new List<string>(_values.Keys);
				keys.Sort(StringComparer.Ordinal);
				return string.Join(";", keys.ConvertAll(k => k + "=" + Text(_values[k]) + Band(",G,", _gainBands, k) + Band(",M,", _mpoBands, k)).ToArray());
			}
			set
			{
				Reset();
				foreach (string item in value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)) {
					// "<key>=<value>[,G|M,<lower frequency>,<upper frequency>]": the modification and the band of gain or output it changes
					string[] keyValue = item.Split('='), f = keyValue[1].Split(',');
					SetModification(keyValue[0], Number(f[0]), f.Length > 1 && f[1] == "G", f.Length > 1 && f[1] == "M", f.Length > 1 ? Number(f[2]) : 0, f.Length > 1 ? Number(f[3]) : 0);
				}
			}
		}

		private static string Band(string kind, Dictionary<string, double[]> bands, string key)
		{
			double[] band;
			return bands.TryGetValue(key, out band) ? kind + Text(band[0]) + "," + Text(band[1]) : "";
		}

		private static string Text(double value)
		{
			return value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
		}

		private static double Number(string text)
		{
			return double.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
		}

		public double GainModificationAt(double frequency)
		{
			return Sum(_gainBands, frequency);
		}

		public double MpoModificationAt(double frequency)
		{
			return Sum(_mpoBands, frequency);
		}

		private static double Sum(Dictionary<string, double[]> bands, double frequency)
		{
			double sum = 0;
			foreach (double[] band in bands.Values)
				if (frequency >= band[0] && frequency <= band[1])
					sum += band[2];
			return sum;
		}

		private static MFTModifierFrequencyArea[] Areas(int level)
		{
			if (level <= 0)
				return new[] { MFTModifierFrequencyArea.Broadband };
			if (level == 1)
				return new[] { MFTModifierFrequencyArea.Low, MFTModifierFrequencyArea.Mid, MFTModifierFrequencyArea.High };
			return new[] { MFTModifierFrequencyArea.Low, MFTModifierFrequencyArea.Mid, MFTModifierFrequencyArea.High, MFTModifierFrequencyArea.VeryHigh };
		}

		public IMFTModifier[] GetModifiers(Type modifierType, int level)
		{
			List<IMFTModifier> list = new List<IMFTModifier>();
			foreach (MFTModifierFrequencyArea area in Areas(level)) {
				IMFTModifier modifier = GetModifier(modifierType, area);
				if (modifier != null)
					list.Add(modifier);
			}
			return list.ToArray();
		}

		/// <summary>The modifier of that kind for the area; null for kinds this program does not offer.</summary>
		public IMFTModifier GetModifier(Type modifierType, MFTModifierFrequencyArea area)
		{
			if (modifierType == typeof(IMFTGainLoudModifier)) return new MFTGainLoudModifier(this, area);
			if (modifierType == typeof(IMFTGainModModifier)) return new MFTGainModModifier(this, area);
			if (modifierType == typeof(IMFTGainSoftModifier)) return new MFTGainSoftModifier(this, area);
			if (modifierType == typeof(IMFTGlobalGainModifier) || modifierType == typeof(IMFTGainModifier)) return new MFTGlobalGainModifier(this, area);
			if (modifierType == typeof(IMFTMPOModifier)) return new MFTMPOModifier(this, area);
			if (modifierType == typeof(IMFTCompressionModifier)) return new MFTCompressionModifier(this, area);
			if (modifierType == typeof(IMFTSoftSquelchModifier)) return new MFTSoftSquelchModifier(this, area);
			if (modifierType == typeof(IMFTFrequencyCompressionModifier)) return HasFrequencyCompression() ? new MFTFrequencyCompressionModifier(this, area) : null;
			return null;
		}
	}
}
