// Stand-in for the namespace ZalleRo.AppFramework.Diagnostics, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Diagnostics
{
	internal static class NamespaceAnchor
	{
	}
}
