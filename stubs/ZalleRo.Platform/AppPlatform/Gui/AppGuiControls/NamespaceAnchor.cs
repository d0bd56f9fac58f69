// Stand-in for the namespace ZalleRo.AppPlatform.Gui.AppGuiControls, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Gui.AppGuiControls
{
	internal static class NamespaceAnchor
	{
	}
}
