// Stand-in for the namespace ZalleRo.LogAnalysis.Client, which src/ imports without using any of its types.
namespace ZalleRo.LogAnalysis.Client
{
	internal static class NamespaceAnchor
	{
	}
}
