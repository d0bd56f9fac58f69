// Stand-in for the namespace ZalleRo.BaseUnits, which src/ imports without using any of its types.
namespace ZalleRo.BaseUnits
{
	internal static class NamespaceAnchor
	{
	}
}
