// Stand-in for the namespace ZalleRo.AppPlatform.MultiMedia.FAE3DUserControls, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.MultiMedia.FAE3DUserControls
{
	internal static class NamespaceAnchor
	{
	}
}
