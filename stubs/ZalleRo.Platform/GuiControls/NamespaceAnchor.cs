// Stand-in for the namespace ZalleRo.GuiControls, which src/ imports without using any of its types.
namespace ZalleRo.GuiControls
{
	internal static class NamespaceAnchor
	{
	}
}
