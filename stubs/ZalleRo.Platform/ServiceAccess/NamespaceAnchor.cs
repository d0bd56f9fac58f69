// Stand-in for the namespace ZalleRo.ServiceAccess, which src/ imports without using any of its types.
namespace ZalleRo.ServiceAccess
{
	internal static class NamespaceAnchor
	{
	}
}
