// Stand-in for the namespace ZalleRo.AppPlatform.Noah2, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Noah2
{
	internal static class NamespaceAnchor
	{
	}
}
