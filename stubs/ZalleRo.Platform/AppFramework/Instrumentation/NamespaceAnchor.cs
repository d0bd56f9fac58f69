// Stand-in for the namespace ZalleRo.AppFramework.Instrumentation, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Instrumentation
{
	internal static class NamespaceAnchor
	{
	}
}
