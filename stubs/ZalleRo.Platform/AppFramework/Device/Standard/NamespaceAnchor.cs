// Stand-in for the namespace ZalleRo.AppFramework.Device.Standard, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Device.Standard
{
	internal static class NamespaceAnchor
	{
	}
}
