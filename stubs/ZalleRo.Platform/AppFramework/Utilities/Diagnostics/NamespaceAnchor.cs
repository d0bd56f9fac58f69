// Stand-in for the namespace ZalleRo.AppFramework.Utilities.Diagnostics, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Utilities.Diagnostics
{
	internal static class NamespaceAnchor
	{
	}
}
