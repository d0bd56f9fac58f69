// Stand-in for the sound card mixer: lines with volumes stored in the multimedia settings.
using System.Collections.Generic;
using ZalleRo.AppPlatform.MultiMediaUtils;

namespace ZalleRo.AppPlatform.MultiMedia
{
	public class MixerController : IMixerController
	{
		private readonly IConfigSettings _settings;
		private readonly Dictionary<MIXERLINE_COMPONENTTYPE, MixerLineControl> _lines = new Dictionary<MIXERLINE_COMPONENTTYPE, MixerLineControl>();
		private Dictionary<MIXERLINE_COMPONENTTYPE, int> _savedVolumes;

		public MixerController(IConfigSettings settings)
		{
			_settings = settings;
		}

		public bool IgnoreMixerControlErrors { get; set; }

		public MixerLineControl GetMixerLineControl(MIXERLINE_COMPONENTTYPE lineType)
		{
			MixerLineControl line;
			if (!_lines.TryGetValue(lineType, out line))
			{
				line = new MixerLineControl(_settings.GetValueAsInt("Mixer." + lineType, 50));
				line.MixerLineChanged += (s, e) => _settings.SetValue("Mixer." + lineType, line.Volume);
				_lines.Add(lineType, line);
			}
			return line;
		}

		public void CalibrationInit()
		{
			_savedVolumes = new Dictionary<MIXERLINE_COMPONENTTYPE, int>();
			foreach (KeyValuePair<MIXERLINE_COMPONENTTYPE, MixerLineControl> pair in _lines)
				_savedVolumes[pair.Key] = pair.Value.Volume;
		}

		public void CalibrationClose(bool restore)
		{
			if (restore && _savedVolumes != null)
			{
				foreach (KeyValuePair<MIXERLINE_COMPONENTTYPE, int> pair in _savedVolumes)
					GetMixerLineControl(pair.Key).Volume = pair.Value;
			}
			_savedVolumes = null;
		}
	}
}
