// Stand-in for the namespace ZalleRo.Products, which src/ imports without using any of its types.
namespace ZalleRo.Products
{
	internal static class NamespaceAnchor
	{
	}
}
