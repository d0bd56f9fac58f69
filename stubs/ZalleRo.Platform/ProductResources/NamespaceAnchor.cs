// Stand-in for the namespace ProductResources, which src/ imports without using any of its types.
namespace ProductResources
{
	internal static class NamespaceAnchor
	{
	}
}
