// Stand-in for the namespace ZalleRo.AppCollections.Tools, which src/ imports without using any of its types.
namespace ZalleRo.AppCollections.Tools
{
	internal static class NamespaceAnchor
	{
	}
}
