// Stand-in for the namespace ZalleRo.AppFramework.GuiElement.File, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.GuiElement.File
{
	internal static class NamespaceAnchor
	{
	}
}
