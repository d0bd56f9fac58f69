// Stand-in for the namespace ZalleRo.FittingApplication.BusinessLayer, which src/ imports without using any of its types.
namespace ZalleRo.FittingApplication.BusinessLayer
{
	internal static class NamespaceAnchor
	{
	}
}
