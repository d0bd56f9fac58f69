// Stand-in for the platform's settings store, kept in memory.
using System.Collections;
using System.Collections.Generic;

namespace ZalleRo.AppFramework
{
	public class ConfigurationCollection : IConfigurationCollection
	{
		protected readonly Dictionary<string, string> _values = new Dictionary<string, string>();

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

		public bool GetBoolSettingValue(string name, bool defaultValue)
		{
			bool value;
			return bool.TryParse(GetStringSettingValue(name, (string)null), out value) ? value : defaultValue;
		}

		public int GetIntSettingValue(string name, int defaultValue)
		{
			int value;
			return int.TryParse(GetStringSettingValue(name, (string)null), out value) ? value : defaultValue;
		}

		public bool GetBoolSettingValue(string name, bool[] defaultValue)
		{
			return GetBoolSettingValue(name, defaultValue != null && defaultValue.Length > 0 && defaultValue[0]);
		}

		public Setting GetSetting(string name) => (Setting)Settings[name];
	}
}
