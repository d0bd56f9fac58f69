// Stand-in for the platform's measurement (homologation) settings of one simulated instrument.
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public class MeasurementSettingsNode : IMeasurementSettingsNode
	{
		private readonly Side _side;

		public MeasurementSettingsNode(Side side)
		{
			_side = side;
		}

		private SimulatedInstrument Instrument
		{
			get
			{
				SimulatedInstrument instrument = SimulatedProgrammingInterface.Get(_side);
				if (instrument == null)
					throw new FittingDeviceConnectionLostException(_side);
				return instrument;
			}
		}

		public void SaveAndActivate(string settingName)
		{
			Instrument.Memory["MeasurementSetting"] = settingName;
		}

		/// <summary>The measurement settings of the standards an instrument is measured to.</summary>
		public System.Collections.ArrayList GetAvailableMeasurementSettings()
		{
			return new System.Collections.ArrayList { "IEC60118-0", "ANSI-S3.22", "IEC60118-15" };
		}

		public void Mute(bool mute)
		{
			Instrument.Muted = mute;
		}
	}
}
