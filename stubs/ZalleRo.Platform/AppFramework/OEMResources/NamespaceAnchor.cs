// Stand-in for the namespace ZalleRo.AppFramework.OEMResources, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.OEMResources
{
	internal static class NamespaceAnchor
	{
	}
}
