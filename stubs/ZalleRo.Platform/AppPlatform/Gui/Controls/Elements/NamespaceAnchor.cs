// Stand-in for the namespace ZalleRo.AppPlatform.Gui.Controls.Elements, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Gui.Controls.Elements
{
	internal static class NamespaceAnchor
	{
	}
}
