// Stand-in for the namespace ZalleRo.AppPlatform.Tools.QueryRecalc, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Tools.QueryRecalc
{
	internal static class NamespaceAnchor
	{
	}
}
