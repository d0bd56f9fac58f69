// Stand-in for the namespace ZalleRo.AppFramework.Resources, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Resources
{
	internal static class NamespaceAnchor
	{
	}
}
