// Stand-in for the namespace ZalleRo.Pfg.FittingPlatform.Parameters, which src/ imports without using any of its types.
namespace ZalleRo.Pfg.FittingPlatform.Parameters
{
	internal static class NamespaceAnchor
	{
	}
}
