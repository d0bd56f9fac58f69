// Stand-in for the namespace ZalleRo.Reporting.BusinessTypes.Dsl, which src/ imports without using any of its types.
namespace ZalleRo.Reporting.BusinessTypes.Dsl
{
	internal static class NamespaceAnchor
	{
	}
}
