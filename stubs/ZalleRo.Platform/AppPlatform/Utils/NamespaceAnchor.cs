// Stand-in for the namespace ZalleRo.AppPlatform.Utils, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Utils
{
	internal static class NamespaceAnchor
	{
	}
}
