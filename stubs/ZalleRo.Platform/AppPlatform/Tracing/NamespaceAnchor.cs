// Stand-in for the namespace ZalleRo.AppPlatform.Tracing, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Tracing
{
	internal static class NamespaceAnchor
	{
	}
}
