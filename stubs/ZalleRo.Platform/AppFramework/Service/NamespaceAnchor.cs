// Stand-in for the namespace ZalleRo.AppFramework.Service, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Service
{
	internal static class NamespaceAnchor
	{
	}
}
