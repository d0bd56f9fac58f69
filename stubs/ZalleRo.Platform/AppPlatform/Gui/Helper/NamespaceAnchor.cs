// Stand-in for the namespace ZalleRo.AppPlatform.Gui.Helper, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Gui.Helper
{
	internal static class NamespaceAnchor
	{
	}
}
