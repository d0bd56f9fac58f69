// Stand-in for the namespace MultiMediaLib, which src/ imports without using any of its types.
namespace MultiMediaLib
{
	internal static class NamespaceAnchor
	{
	}
}
