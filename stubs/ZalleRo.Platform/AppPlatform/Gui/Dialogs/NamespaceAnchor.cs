// Stand-in for the namespace ZalleRo.AppPlatform.Gui.Dialogs, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Gui.Dialogs
{
	internal static class NamespaceAnchor
	{
	}
}
