// Stand-in for the namespace SoundScenesManager.CfgSceneMenu, which src/ imports without using any of its types.
namespace SoundScenesManager.CfgSceneMenu
{
	internal static class NamespaceAnchor
	{
	}
}
