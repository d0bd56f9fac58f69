// Stand-in for the namespace ZalleRo.AppPlatform.Utilities, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Utilities
{
	internal static class NamespaceAnchor
	{
	}
}
