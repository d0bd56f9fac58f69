// Stand-in for the namespace ZalleRo.AppPlatform.ExtNOAH.NodeTypes, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.ExtNOAH.NodeTypes
{
	internal static class NamespaceAnchor
	{
	}
}
