// Stand-in for the platform's remote control feature object of one instrument; the fitting and
// program nodes create their remote control feature as this class.
namespace ZalleRo.AppPlatform.Hipi
{
	public class RemoteControl : HiFeature
	{
		public RemoteControl() : base(typeof(IRemoteControlA)) { }
	}
}
