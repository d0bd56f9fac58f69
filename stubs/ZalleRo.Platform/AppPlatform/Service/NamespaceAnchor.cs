// Stand-in for the namespace ZalleRo.AppPlatform.Service, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Service
{
	internal static class NamespaceAnchor
	{
	}
}
