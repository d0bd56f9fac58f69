// Stand-in for the namespace ZalleRo.AppPlatform.HiDriver, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.HiDriver
{
	internal static class NamespaceAnchor
	{
	}
}
