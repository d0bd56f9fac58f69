// Stand-in for the namespace ZalleRo.AppPlatform.Infrastructure, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Infrastructure
{
	internal static class NamespaceAnchor
	{
	}
}
