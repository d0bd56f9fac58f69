// Stand-in for the namespace ZalleRo.AppPlatform.FirmwareUpdate, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.FirmwareUpdate
{
	internal static class NamespaceAnchor
	{
	}
}
