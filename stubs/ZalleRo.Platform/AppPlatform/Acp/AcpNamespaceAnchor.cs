// Stand-in for the namespace ZalleRo.AppPlatform.Acp, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Acp
{
	internal static class AcpNamespaceAnchor
	{
	}
}
