// Stand-in for the namespace ZalleRo.InsightApp.Gui.Controls, which src/ imports without using any of its types.
namespace ZalleRo.InsightApp.Gui.Controls
{
	internal static class NamespaceAnchor
	{
	}
}
