// Stand-in for the settings of a simulated accessory; one object serves all setting groups.
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.TypedParam;

namespace ZalleRo.AppPlatform.IAcP.Features
{
	public class AccessorySettings : IUserA, IDeviceA, IDisplayA, IFitterDataA, IDateTimeA, IProgramSettingsA, IOperationalSettingsA,
		IPhoneSettingsA, ILanguageA
	{
		private StringParam _endUserName = new StringParam(16);
		private StringParam _serialNumberCustom = new StringParam(10);
		private EnumParam _backlight;

		public AccessorySettings()
		{
			EnumValueRange range = new EnumValueRange();
			foreach (BacklightIntervalSetting s in System.Enum.GetValues(typeof(BacklightIntervalSetting)))
				range.Add(s.ToString(), (byte)s);
			range.DefaultValue = BacklightIntervalSetting.Seconds10.ToString();
			_backlight = new EnumParam("BacklightIntervalSeconds", range);
			LanguageName = "en";
			FitterName = FitterPhone = FitterAddress1 = FitterAddress2 = string.Empty;
			Programs = new ProgramSettingsPrograms();
		}

		public string EndUserName { get { return _endUserName.Value; } }
		public IStringParam EndUserNameParam { get { return _endUserName; } }
		public IStringParam SerialNumberCustomParam { get { return _serialNumberCustom; } }
		public IEnumParam BacklightIntervalSecondsParam { get { return _backlight; } }

		public BacklightIntervalSetting BacklightIntervalSeconds
		{
			get { return (BacklightIntervalSetting)System.Enum.Parse(typeof(BacklightIntervalSetting), _backlight.Value); }
			set { _backlight.Set(value.ToString()); }
		}

		public string FitterName { get; set; }
		public string FitterPhone { get; set; }
		public string FitterAddress1 { get; set; }
		public string FitterAddress2 { get; set; }
		public DateDisplayMode DateDisplayMode { get; set; }
		public TimeDisplayMode TimeDisplayMode { get; set; }
		public ProgramDisplayMode ProgramDisplayMode { get; set; }
		public ProgramSettingsPrograms Programs { get; private set; }
		public ActiveMyPilotSkin MyPilotSkin { get; set; }
		public bool RepeatDialEnable { get; set; }
		public bool VoiceDialEnable { get; set; }
		public string LanguageName { get; set; }
		public string[] SupportedLanguages { get { return new[] { "en", "de", "fr", "it", "es", "ja" }; } }

		public void SetEndUserName(string name)
		{
			_endUserName.Set(name);
		}

		public void SetSerialNumberCustom(string serialNumber)
		{
			_serialNumberCustom.Set(serialNumber);
		}

		public AccessorySettings Clone()
		{
			AccessorySettings copy = (AccessorySettings)MemberwiseClone();
			copy._endUserName = new StringParam(_endUserName.DynamicRange.MaxLength);
			copy._endUserName.Set(_endUserName.Value);
			copy._serialNumberCustom = new StringParam(_serialNumberCustom.DynamicRange.MaxLength);
			copy._serialNumberCustom.Set(_serialNumberCustom.Value);
			copy._backlight = new EnumParam(_backlight.Name, _backlight.DynamicRange);
			copy._backlight.Set(_backlight.Value);
			return copy;
		}

		public bool EqualsExactly(AccessorySettings other)
		{
			return other != null && EndUserName == other.EndUserName && SerialNumberCustomParam.Value == other.SerialNumberCustomParam.Value
				&& BacklightIntervalSecondsParam.Value == other.BacklightIntervalSecondsParam.Value && FitterName == other.FitterName
				&& FitterPhone == other.FitterPhone && FitterAddress1 == other.FitterAddress1 && FitterAddress2 == other.FitterAddress2
				&& DateDisplayMode == other.DateDisplayMode && TimeDisplayMode == other.TimeDisplayMode
				&& ProgramDisplayMode == other.ProgramDisplayMode && MyPilotSkin == other.MyPilotSkin
				&& RepeatDialEnable == other.RepeatDialEnable && VoiceDialEnable == other.VoiceDialEnable && LanguageName == other.LanguageName;
		}
	}
}
