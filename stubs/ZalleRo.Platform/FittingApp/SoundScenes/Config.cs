// Stand-in for the sound scenes' user settings, kept in a key=value file below the user's application data.
using System;
using System.Collections.Generic;
using System.IO;

namespace ZalleRo.FittingApp.SoundScenes
{
	public class Config
	{
		private static readonly string _path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ZalleRo", "SoundScenes", "SoundScenes.config");
		private static Config _instance;

		private bool _showWaveForm;

		public static Config Instance
		{
			get
			{
				if (_instance == null)
					_instance = Load();
				return _instance;
			}
		}

		public event EventHandler ShowWaveFormChanged;

		public string MediaCollection { get; set; }
		public string MediaLanguageCode { get; set; }

		public bool ShowWaveForm
		{
			get { return _showWaveForm; }
			set
			{
				if (_showWaveForm != value)
				{
					_showWaveForm = value;
					ShowWaveFormChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public static void Save()
		{
			Config c = Instance;
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(_path));
				File.WriteAllLines(_path, new[]
				{
					"MediaCollection=" + c.MediaCollection,
					"MediaLanguageCode=" + c.MediaLanguageCode,
					"ShowWaveForm=" + c.ShowWaveForm
				});
			}
			catch (IOException)
			{
				// kept in memory only
			}
			catch (UnauthorizedAccessException)
			{
			}
		}

		private static Config Load()
		{
			Config c = new Config();
			if (File.Exists(_path))
			{
				Dictionary<string, string> values = new Dictionary<string, string>();
				foreach (string line in File.ReadAllLines(_path))
				{
					int idx = line.IndexOf('=');
					if (idx > 0)
						values[line.Substring(0, idx)] = line.Substring(idx + 1);
				}
				string value;
				if (values.TryGetValue("MediaCollection", out value) && value.Length > 0)
					c.MediaCollection = value;
				if (values.TryGetValue("MediaLanguageCode", out value) && value.Length > 0)
					c.MediaLanguageCode = value;
				bool show;
				if (values.TryGetValue("ShowWaveForm", out value) && bool.TryParse(value, out show))
					c._showWaveForm = show;
			}
			return c;
		}
	}
}
