// Stand-in for the namespace ZalleRo.AppPlatform.HdsCommon.Slots, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.HdsCommon.Slots
{
	internal static class NamespaceAnchor
	{
	}
}
