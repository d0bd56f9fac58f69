// Stand-in for the namespace ZalleRo.AppPlatform.SoundScenes.SceneData, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.SoundScenes.SceneData
{
	internal static class NamespaceAnchor
	{
	}
}
