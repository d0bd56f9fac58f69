// Stand-in for the platform's configuration (settings) of an accessory.
namespace ZalleRo.AppPlatform.IAcP
{
	public interface IInfoModelConfigure
	{
		AccTypeVersion TypeId { get; }
		object GetFirstGroupSupportingInterface(System.Type featureInterface);
	}
}
