// Stand-in for the namespace ZalleRo.AppPlatform.Gui.Controls, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Gui.Controls
{
	internal static class NamespaceAnchor
	{
	}
}
