// Stand-in for the namespace ZalleRo.Framework, which src/ imports without using any of its types.
namespace ZalleRo.Framework
{
	internal static class NamespaceAnchor
	{
	}
}
