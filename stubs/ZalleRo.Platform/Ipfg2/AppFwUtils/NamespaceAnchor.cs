// Stand-in for the namespace ZalleRo.Ipfg2.AppFwUtils, which src/ imports without using any of its types.
namespace ZalleRo.Ipfg2.AppFwUtils
{
	internal static class NamespaceAnchor
	{
	}
}
