// Stand-in for the namespace ZalleRo.DomainServices.Utilities, which src/ imports without using any of its types.
namespace ZalleRo.DomainServices.Utilities
{
	internal static class NamespaceAnchor
	{
	}
}
