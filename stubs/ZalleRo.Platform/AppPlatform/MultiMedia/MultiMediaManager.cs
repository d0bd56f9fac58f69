// Stand-in for the platform's multimedia manager: settings, mixer and players of this machine.
using System;
using System.Collections.Generic;
using ZalleRo.AppPlatform.BizMultiMedia;
using ZalleRo.AppPlatform.MultiMediaUtils;

namespace ZalleRo.AppPlatform.MultiMedia
{
	public class MultiMediaManager
	{
		public enum ConfigType
		{
			DACSettings,
			ExternalDeviceSettings
		}

		private const string _keyOptimizePcSound = "OptimizePcSound";
		private const string _keyExternalDevice = "ExternalDevice";

		private readonly IDictionary<ConfigType, IStorage> _storages;

		private MultiMediaManager(IDictionary<ConfigType, IStorage> storages, ExternalPlayerFactory externalPlayerFactory)
		{
			_storages = storages;
			ExternalPlayerFactory = externalPlayerFactory;
			ConfigSettings = Settings(ConfigType.DACSettings);
			ExternalDeviceSettings = Settings(ConfigType.ExternalDeviceSettings);
			if (ConfigSettings != null)
				MixerController = new MixerController(ConfigSettings);
			MediaPlayerController = new MediaPlayerController();
		}

		public static MultiMediaManager Instance { get; private set; }

		public static void CreateInstance(IDictionary<ConfigType, IStorage> storages, ExternalPlayerFactory externalPlayerFactory)
		{
			CloseInstance();
			Instance = new MultiMediaManager(storages, externalPlayerFactory);
		}

		public static void CloseInstance()
		{
			if (Instance != null)
			{
				Instance.MediaPlayerController.CloseAll();
				Instance = null;
			}
		}

		public ExternalPlayerFactory ExternalPlayerFactory { get; }

		/// <summary>Settings of the sound card (calibration and mixer values).</summary>
		public IConfigSettings ConfigSettings { get; }

		public IConfigSettings ExternalDeviceSettings { get; }

		/// <summary>Null when no mixer settings storage was given.</summary>
		public IMixerController MixerController { get; }

		public MediaPlayerController MediaPlayerController { get; }

		public bool OptimizePcSound
		{
			get { return ConfigSettings != null && ConfigSettings.GetValueAsInt(_keyOptimizePcSound, 1) != 0; }
			set { ConfigSettings?.SetValue(_keyOptimizePcSound, value ? 1 : 0); }
		}

		public string ExternalDevice
		{
			get { return ExternalDeviceSettings?.GetValue(_keyExternalDevice, MultiMediaUtils.ExternalDevice.None.ToString()); }
			set { ExternalDeviceSettings?.SetValue(_keyExternalDevice, value); }
		}

		private IConfigSettings Settings(ConfigType type)
		{
			IStorage storage;
			return _storages != null && _storages.TryGetValue(type, out storage) ? storage as IConfigSettings : null;
		}
	}
}
