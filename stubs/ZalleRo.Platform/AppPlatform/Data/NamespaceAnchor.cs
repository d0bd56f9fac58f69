// Stand-in for the namespace ZalleRo.AppPlatform.Data, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Data
{
	internal static class NamespaceAnchor
	{
	}
}
