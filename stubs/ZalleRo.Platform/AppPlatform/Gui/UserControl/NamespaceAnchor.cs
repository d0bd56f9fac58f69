// Stand-in for the namespace ZalleRo.AppPlatform.Gui.UserControl, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Gui.UserControl
{
	internal static class NamespaceAnchor
	{
	}
}
