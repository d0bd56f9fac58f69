// Stand-in for the namespace ZalleRo.AppPlatform.Gui.Forms, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Gui.Forms
{
	internal static class NamespaceAnchor
	{
	}
}
