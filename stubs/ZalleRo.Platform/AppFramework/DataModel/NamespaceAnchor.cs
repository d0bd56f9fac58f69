// Stand-in for the namespace ZalleRo.AppFramework.DataModel, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.DataModel
{
	internal static class NamespaceAnchor
	{
	}
}
