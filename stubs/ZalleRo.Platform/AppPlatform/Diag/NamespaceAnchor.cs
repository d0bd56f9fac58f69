// Stand-in for the namespace ZalleRo.AppPlatform.Diag, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Diag
{
	internal static class NamespaceAnchor
	{
	}
}
