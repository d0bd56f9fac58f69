// Stand-in for the namespace ZalleRo.FacadeInterface, which src/ imports without using any of its types.
namespace ZalleRo.FacadeInterface
{
	internal static class NamespaceAnchor
	{
	}
}
