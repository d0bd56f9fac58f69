// Stand-in for the namespace ZalleRo.AppPlatform.Gui.FeatureControls, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Gui.FeatureControls
{
	internal static class NamespaceAnchor
	{
	}
}
