// Stand-in for the platform's factory (lab) options of one connected instrument.
namespace ZalleRo.AppPlatform.Facade
{
	public interface ILabOptionsNode
	{
		string[] GetSupportedOptions();
		string[] GetConfiguredOptions();
		void SetConfiguredOptions(string[] options);
		string GetSerialNumber();
		string GetDisplayedSerialNumber();
		void SetDisplayedSerialNumber(string serialNumber);
		void Save();
	}
}
