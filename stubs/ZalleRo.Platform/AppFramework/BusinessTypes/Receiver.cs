// Stand-in for the platform's receivers of a receiver-in-canal instrument.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum Receiver
	{
		NotSet,
		Undef,
		UnDefined,
		Unknown,
		Invalid,
		DetectionError,
		Standard,
		Power,
		RIC_XP,
		Short45,
		Long45,
		Micro11or12SoftPatClipRed,
		Micro13SoftPatClipYellow,
	}
}
