// Stand-in for the platform's measurement (homologation) settings of one simulated instrument.
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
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

		/// <summary>The measurement settings in the instrument's image: full-on gain (FOG) and reference test gain
		/// (RTG) with the microphone, the telecoil ones when the model has a telecoil, the audio input ones when it
		/// takes FM, and the manufacturing and lab settings.</summary>
		public System.Collections.ArrayList GetAvailableMeasurementSettings()
		{
			IHiSelectionInfo model = ProductCatalog.FindByProductId(Instrument.ProductId);
			System.Collections.ArrayList settings = new System.Collections.ArrayList { "HomologationFOG-m", "HomologationRTG-m", "HomologationRTGIEC-m",
				"onlyHomologationFOGminus10dB-m", "FOG-6-m", "ImageDefault", "onlyLabFOG-mbbfs", "onlyLabFOGminus7dB-m", "onlyLabFOGplus5dB-m" };
			if (model != null && model.HasFeature(SelectionFeatureInfo.T_Coil))
				settings.AddRange(new[] { "HomologationFOG-t", "HomologationFOG-mt", "HomologationRTG-t", "HomologationRTG-mt", "HomologationRTGIEC-t", "HomologationRTGIEC-mt" });
			if (model != null && model.HasFeature(SelectionFeatureInfo.FM))
				settings.Add("HomologationRTG-ai");
			return settings;
		}

		public void Mute(bool mute)
		{
			Instrument.Muted = mute;
		}
	}
}
