// Stand-in for the namespace ZalleRo.AppFramework.ProcessAttachPoint, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.ProcessAttachPoint
{
	internal static class NamespaceAnchor
	{
	}
}
