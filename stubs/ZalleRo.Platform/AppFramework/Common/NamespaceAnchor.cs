// Stand-in for the namespace ZalleRo.AppFramework.Common, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Common
{
	internal static class NamespaceAnchor
	{
	}
}
