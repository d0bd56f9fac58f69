// Stand-in for the namespace ZalleRo.GuiFramework.Utils, which src/ imports without using any of its types.
namespace ZalleRo.GuiFramework.Utils
{
	internal static class NamespaceAnchor
	{
	}
}
