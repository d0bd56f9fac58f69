// Stand-in for the namespace ZalleRo.AppFramework.Utils.CustomerResources, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Utils.CustomerResources
{
	internal static class NamespaceAnchor
	{
	}
}
