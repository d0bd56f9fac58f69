// Stand-in for the namespace ZalleRo.Common.Util, which src/ imports without using any of its types.
namespace ZalleRo.Common.Util
{
	internal static class NamespaceAnchor
	{
	}
}
