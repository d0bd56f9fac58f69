// Stand-in for the platform's accessory firmware update node.
namespace ZalleRo.AppPlatform.Facade
{
	public interface IAccessoryFirmwareUpdateNode
	{
	}
}
