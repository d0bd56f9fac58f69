// Stand-in for the platform's named settings.
namespace ZalleRo.AppFramework
{
	public interface IConfigurationCollection
	{
		string GetStringSettingValue(string name, string defaultValue);
		string GetStringSettingValue(string name, string[] defaultValue);
		void ModifySetting(string name, string value);
	}
}
