// Stand-in for the namespace ZalleRo.AppPlatform.ProductSelection, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.ProductSelection
{
	internal static class NamespaceAnchor
	{
	}
}
