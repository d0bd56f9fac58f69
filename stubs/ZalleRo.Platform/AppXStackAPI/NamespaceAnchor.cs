// Stand-in for the namespace ZalleRo.AppXStackAPI, which src/ imports without using any of its types.
namespace ZalleRo.AppXStackAPI
{
	internal static class NamespaceAnchor
	{
	}
}
