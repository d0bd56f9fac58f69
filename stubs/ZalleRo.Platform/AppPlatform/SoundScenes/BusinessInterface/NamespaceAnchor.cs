// Stand-in for the namespace ZalleRo.AppPlatform.SoundScenes.BusinessInterface, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.SoundScenes.BusinessInterface
{
	internal static class NamespaceAnchor
	{
	}
}
