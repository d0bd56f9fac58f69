// Stand-in for the namespace ZalleRo.Ipfg.BusinessInterface, which src/ imports without using any of its types.
namespace ZalleRo.Ipfg.BusinessInterface
{
	internal static class NamespaceAnchor
	{
	}
}
