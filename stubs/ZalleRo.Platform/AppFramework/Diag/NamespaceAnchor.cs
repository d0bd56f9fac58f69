// Stand-in for the namespace ZalleRo.AppFramework.Diag, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Diag
{
	internal static class NamespaceAnchor
	{
	}
}
