// Stand-in for the namespace ZalleRo.Acp.Common, which src/ imports without using any of its types.
namespace ZalleRo.Acp.Common
{
	internal static class NamespaceAnchor
	{
	}
}
