// Stand-in for the platform's link to an accessory.
namespace ZalleRo.AppPlatform.IAcP
{
	public interface IAccessoryLinkId
	{
		string Type { get; }
		AcDPhysIf PhysIf { get; }
		string UniqueId { get; }
		AccTypeVersion TypeVersion { get; }
	}
}
