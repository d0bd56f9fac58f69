// Stand-in for the platform's named settings.
using System.Collections;

namespace ZalleRo.AppFramework
{
	public interface IConfigurationCollection
	{
		string GetStringSettingValue(string name, string defaultValue);
		string GetStringSettingValue(string name, string[] defaultValue);
		int GetIntSettingValue(string name, int defaultValue);
		bool GetBoolSettingValue(string name, bool defaultValue);
		/// <summary>The default is the array's first value (false when it is empty).</summary>
		bool GetBoolSettingValue(string name, bool[] defaultValue);
		/// <summary>The setting of that name; null when it is not set.</summary>
		Setting GetSetting(string name);
		void ModifySetting(string name, string value);
		/// <summary>The settings by name (values are Setting).</summary>
		IDictionary Settings { get; }
	}
}
