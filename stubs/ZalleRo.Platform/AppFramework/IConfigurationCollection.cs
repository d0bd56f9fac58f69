// Stand-in for the platform's named settings.
using System.Collections;

namespace ZalleRo.AppFramework
{
	public interface IConfigurationCollection
	{
		string GetStringSettingValue(string name, string defaultValue);
		string GetStringSettingValue(string name, string[] defaultValue);
		void ModifySetting(string name, string value);
		/// <summary>The settings by name (values are Setting).</summary>
		IDictionary Settings { get; }
	}
}
