// Stand-in for the platform's phone settings of an accessory.
namespace ZalleRo.AppPlatform.IAcP.Features
{
	public interface IPhoneSettingsA
	{
		bool RepeatDialEnable { get; set; }
		bool VoiceDialEnable { get; set; }
	}
}
