// Stand-in for the namespace ZalleRo.AppPlatform.AccessoryFM, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.AccessoryFM
{
	internal static class NamespaceAnchor
	{
	}
}
