// Stand-in for the namespace ZalleRo.AppPlatform.ACP, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.ACP
{
	internal static class NamespaceAnchor
	{
	}
}
