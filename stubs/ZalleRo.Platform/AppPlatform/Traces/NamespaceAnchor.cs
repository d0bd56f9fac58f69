// Stand-in for the namespace ZalleRo.AppPlatform.Traces, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Traces
{
	internal static class NamespaceAnchor
	{
	}
}
