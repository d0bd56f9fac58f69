// Stand-in for the namespace ZalleRo.AppFramework.Core.CoreTypes, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Core.CoreTypes
{
	internal static class NamespaceAnchor
	{
	}
}
