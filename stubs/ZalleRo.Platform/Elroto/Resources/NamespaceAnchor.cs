// Stand-in for the namespace ZalleRo.Elroto.Resources, which src/ imports without using any of its types.
namespace ZalleRo.Elroto.Resources
{
	internal static class NamespaceAnchor
	{
	}
}
