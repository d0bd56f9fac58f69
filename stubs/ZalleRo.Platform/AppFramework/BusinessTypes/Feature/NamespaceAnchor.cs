// Stand-in for the namespace ZalleRo.AppFramework.BusinessTypes.Feature, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.BusinessTypes.Feature
{
	internal static class NamespaceAnchor
	{
	}
}
