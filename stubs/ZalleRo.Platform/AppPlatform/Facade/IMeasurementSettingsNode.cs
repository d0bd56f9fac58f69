// Stand-in for the platform's measurement (homologation) settings of one connected instrument.
namespace ZalleRo.AppPlatform.Facade
{
	public interface IMeasurementSettingsNode
	{
		void SaveAndActivate(string settingName);
		void Mute(bool mute);
		System.Collections.ArrayList GetAvailableMeasurementSettings();
	}
}
