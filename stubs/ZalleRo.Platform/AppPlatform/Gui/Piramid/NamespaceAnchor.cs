// Stand-in for the namespace ZalleRo.AppPlatform.Gui.Piramid, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Gui.Piramid
{
	internal static class NamespaceAnchor
	{
	}
}
