// Stand-in for the namespace ZalleRo.AppPlatform.Gui.Controls.Colorado, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Gui.Controls.Colorado
{
	internal static class NamespaceAnchor
	{
	}
}
