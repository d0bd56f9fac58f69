// Stand-in for the namespace ZalleRo.AppPlatform.Gui.ImageList, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Gui.ImageList
{
	internal static class NamespaceAnchor
	{
	}
}
