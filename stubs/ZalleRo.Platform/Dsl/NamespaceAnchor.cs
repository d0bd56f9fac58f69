// Stand-in for the namespace Dsl, which src/ imports without using any of its types.
namespace Dsl
{
	internal static class NamespaceAnchor
	{
	}
}
