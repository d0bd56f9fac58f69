// Stand-in for the namespace ZalleRo.DataModel, which src/ imports without using any of its types.
namespace ZalleRo.DataModel
{
	internal static class NamespaceAnchor
	{
	}
}
