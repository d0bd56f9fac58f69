// Stand-in for a stored settings collection of the platform's configuration manager: key=value lines in a file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace ZalleRo.AppFramework
{
	internal sealed class FileConfigurationCollection : IConfigurationCollection
	{
		private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

		public FileConfigurationCollection(string path)
		{
			Path = path;
			if (File.Exists(path))
			{
				try
				{
					foreach (string line in File.ReadAllLines(path))
					{
						int idx = line.IndexOf('=');
						if (idx > 0)
							_values[line.Substring(0, idx)] = line.Substring(idx + 1);
					}
				}
				catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
				{
					throw new ConfigurationException("Configuration file cannot be read: " + path, ex);
				}
			}
		}

		public string Path { get; }

		public string GetStringSettingValue(string name, string defaultValue)
		{
			string value;
			return _values.TryGetValue(name, out value) ? value : defaultValue;
		}

		public string GetStringSettingValue(string name, string[] defaultValue)
		{
			return GetStringSettingValue(name, defaultValue != null && defaultValue.Length > 0 ? defaultValue[0] : null);
		}

		public void ModifySetting(string name, string value)
		{
			_values[name] = value;
		}

		public IDictionary Settings => Setting.ToDictionary(_values);

		public int GetIntSettingValue(string name, int defaultValue)
		{
			int value;
			return int.TryParse(GetStringSettingValue(name, (string)null), out value) ? value : defaultValue;
		}

		public bool GetBoolSettingValue(string name, bool defaultValue)
		{
			bool value;
			return bool.TryParse(GetStringSettingValue(name, (string)null), out value) ? value : defaultValue;
		}

		public bool GetBoolSettingValue(string name, bool[] defaultValue)
		{
			return GetBoolSettingValue(name, defaultValue != null && defaultValue.Length > 0 && defaultValue[0]);
		}

		public Setting GetSetting(string name) => (Setting)Settings[name];

		public void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in _values)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(Path, lines.ToArray());
		}
	}
}
