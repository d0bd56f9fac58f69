// Stand-in for the namespace ZalleRo.AppPlatform.GUIComponent, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.GUIComponent
{
	internal static class NamespaceAnchor
	{
	}
}
