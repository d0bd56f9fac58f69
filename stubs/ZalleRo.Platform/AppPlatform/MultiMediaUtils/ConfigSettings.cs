// Stand-in for the platform's multimedia configuration settings, kept in a key=value file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace ZalleRo.AppPlatform.MultiMediaUtils
{
	/// <summary>Settings of one storage; each change is written back to the storage file.</summary>
	public class ConfigSettings : IConfigSettings, IStorage
	{
		private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

		public ConfigSettings(string path, StorageType type)
		{
			Path = path;
			Type = type;
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					int idx = line.IndexOf('=');
					if (idx > 0)
						_values[line.Substring(0, idx)] = line.Substring(idx + 1);
				}
			}
		}

		public string Path { get; }
		public StorageType Type { get; }
		public string GetValue(string key, string defaultValue)
		{
			string value;
			return _values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public int GetValueAsInt(string key, int defaultValue)
		{
			int result;
			return int.TryParse(GetValue(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
		}

		public double GetValueAsDouble(string key, double defaultValue)
		{
			double result;
			return double.TryParse(GetValue(key, null), NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
		}

		public bool SetValue(string key, string value)
		{
			if (GetValue(key, null) == value)
				return false;
			if (value == null)
				_values.Remove(key);
			else
				_values[key] = value;
			Save();
			return true;
		}

		public bool SetValue(string key, int value) => SetValue(key, value.ToString(CultureInfo.InvariantCulture));

		public bool SetValue(string key, double value) => SetValue(key, value.ToString("R", CultureInfo.InvariantCulture));

		private void Save()
		{
			try
			{
				Directory.CreateDirectory(global::System.IO.Path.GetDirectoryName(Path));
				List<string> lines = new List<string>();
				foreach (KeyValuePair<string, string> pair in _values)
					lines.Add(pair.Key + "=" + pair.Value);
				File.WriteAllLines(Path, lines.ToArray());
			}
			catch (IOException)
			{
				// the values stay in memory
			}
			catch (UnauthorizedAccessException)
			{
			}
		}
	}
}
