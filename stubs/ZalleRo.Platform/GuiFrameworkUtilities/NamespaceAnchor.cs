// Stand-in for the namespace GuiFrameworkUtilities, which src/ imports without using any of its types.
namespace GuiFrameworkUtilities
{
	internal static class NamespaceAnchor
	{
	}
}
