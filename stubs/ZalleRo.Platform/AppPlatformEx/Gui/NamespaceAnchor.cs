// Stand-in for the namespace ZalleRo.AppPlatformEx.Gui, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatformEx.Gui
{
	internal static class NamespaceAnchor
	{
	}
}
