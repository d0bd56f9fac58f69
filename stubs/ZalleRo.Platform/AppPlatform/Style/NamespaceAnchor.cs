// Stand-in for the namespace ZalleRo.AppPlatform.Style, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Style
{
	internal static class NamespaceAnchor
	{
	}
}
