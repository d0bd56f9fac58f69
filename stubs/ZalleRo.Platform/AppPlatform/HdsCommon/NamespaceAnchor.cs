// Stand-in for the namespace ZalleRo.AppPlatform.HdsCommon, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.HdsCommon
{
	internal static class NamespaceAnchor
	{
	}
}
