// Stand-in for the namespace ZalleRo.AppPlatform.ExtNOAH.Data, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.ExtNOAH.Data
{
	internal static class NamespaceAnchor
	{
	}
}
