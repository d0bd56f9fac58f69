// Stand-in for the namespace ZalleRo.AppFramework.BusinessLayer, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.BusinessLayer
{
	internal static class NamespaceAnchor
	{
	}
}
