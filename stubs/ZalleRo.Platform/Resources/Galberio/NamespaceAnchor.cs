// Stand-in for the namespace ZalleRo.Resources.Galberio, which src/ imports without using any of its types.
namespace ZalleRo.Resources.Galberio
{
	internal static class NamespaceAnchor
	{
	}
}
