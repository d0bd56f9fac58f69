// Stand-in for the namespace ZalleRo.AppFramework.BusinessTypes.Dsl, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.BusinessTypes.Dsl
{
	internal static class NamespaceAnchor
	{
	}
}
