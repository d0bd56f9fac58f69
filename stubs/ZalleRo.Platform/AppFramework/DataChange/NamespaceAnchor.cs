// Stand-in for the namespace ZalleRo.AppFramework.DataChange, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.DataChange
{
	internal static class NamespaceAnchor
	{
	}
}
