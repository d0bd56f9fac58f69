// Stand-in for the namespace ZalleRo.AppFramework.Shared, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Shared
{
	internal static class NamespaceAnchor
	{
	}
}
