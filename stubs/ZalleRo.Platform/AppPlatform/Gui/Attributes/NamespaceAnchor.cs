// Stand-in for the namespace ZalleRo.AppPlatform.Gui.Attributes, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Gui.Attributes
{
	internal static class NamespaceAnchor
	{
	}
}
