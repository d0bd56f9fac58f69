// Stand-in for the namespace ZalleRo.AppPlatform.Gui.Initializer, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Gui.Initializer
{
	internal static class NamespaceAnchor
	{
	}
}
