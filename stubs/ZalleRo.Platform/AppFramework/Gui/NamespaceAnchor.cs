// Stand-in for the namespace ZalleRo.AppFramework.Gui, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Gui
{
	internal static class NamespaceAnchor
	{
	}
}
