// Stand-in for the namespace ZalleRo.BusinessInterface.Extension, which src/ imports without using any of its types.
namespace ZalleRo.BusinessInterface.Extension
{
	internal static class NamespaceAnchor
	{
	}
}
