// Stand-in for the namespace ZalleRo.AppPlatform.Gui.Plugin, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Gui.Plugin
{
	internal static class NamespaceAnchor
	{
	}
}
