// Stand-in for the namespace ZalleRo.AppPlatform.Gui.Adaptor, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Gui.Adaptor
{
	internal static class NamespaceAnchor
	{
	}
}
