// Stand-in for the platform's multimedia configuration settings.
namespace ZalleRo.AppPlatform.MultiMediaUtils
{
	public interface IConfigSettings
	{
		string GetValue(string key, string defaultValue);
		int GetValueAsInt(string key, int defaultValue);
		double GetValueAsDouble(string key, double defaultValue);
		/// <summary>Stores the value; true when it differs from the stored one.</summary>
		bool SetValue(string key, string value);
		bool SetValue(string key, int value);
		bool SetValue(string key, double value);
	}
}
