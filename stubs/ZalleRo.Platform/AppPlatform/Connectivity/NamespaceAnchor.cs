// Stand-in for the namespace ZalleRo.AppPlatform.Connectivity, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Connectivity
{
	internal static class NamespaceAnchor
	{
	}
}
