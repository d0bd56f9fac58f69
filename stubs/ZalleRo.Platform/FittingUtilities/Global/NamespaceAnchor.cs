// Stand-in for the namespace ZalleRo.FittingUtilities.Global, which src/ imports without using any of its types.
namespace ZalleRo.FittingUtilities.Global
{
	internal static class NamespaceAnchor
	{
	}
}
