// Stand-in for the namespace ZalleRo.NoahLink, which src/ imports without using any of its types.
namespace ZalleRo.NoahLink
{
	internal static class NamespaceAnchor
	{
	}
}
