// Stand-in for the namespace ZalleRo.FrameworkUtilities, which src/ imports without using any of its types.
namespace ZalleRo.FrameworkUtilities
{
	internal static class NamespaceAnchor
	{
	}
}
