// Stand-in for the namespace ZalleRo.FittingApp.GuiSupport, which src/ imports without using any of its types.
namespace ZalleRo.FittingApp.GuiSupport
{
	internal static class NamespaceAnchor
	{
	}
}
