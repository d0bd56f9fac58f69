// Stand-in for the namespace ZalleRo.AppPlatform.Gui.ColorSchemes, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Gui.ColorSchemes
{
	internal static class NamespaceAnchor
	{
	}
}
