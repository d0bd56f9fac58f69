// Stand-in for the namespace ZalleRo.AppPlatform.Gui.Snap, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Gui.Snap
{
	internal static class NamespaceAnchor
	{
	}
}
