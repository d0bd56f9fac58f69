// Stand-in for the namespace ZalleRo.AppPlatform.Gui.Components.Routing, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Gui.Components.Routing
{
	internal static class NamespaceAnchor
	{
	}
}
