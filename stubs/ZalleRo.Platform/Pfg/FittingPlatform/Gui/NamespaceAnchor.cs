// Stand-in for the namespace ZalleRo.Pfg.FittingPlatform.Gui, which src/ imports without using any of its types.
namespace ZalleRo.Pfg.FittingPlatform.Gui
{
	internal static class NamespaceAnchor
	{
	}
}
