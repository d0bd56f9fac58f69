// Stand-in for the namespace ZalleRo.AppPlatform.SNPClient, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.SNPClient
{
	internal static class NamespaceAnchor
	{
	}
}
