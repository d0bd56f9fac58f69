// Stand-in for the namespace ZalleRo.AppPlatform.Constants, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Constants
{
	internal static class NamespaceAnchor
	{
	}
}
