// Stand-in for the namespace ZalleRo.AppFramework.GuiFramework, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.GuiFramework
{
	internal static class NamespaceAnchor
	{
	}
}
