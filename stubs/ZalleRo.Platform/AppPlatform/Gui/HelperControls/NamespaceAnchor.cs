// Stand-in for the namespace ZalleRo.AppPlatform.Gui.HelperControls, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Gui.HelperControls
{
	internal static class NamespaceAnchor
	{
	}
}
