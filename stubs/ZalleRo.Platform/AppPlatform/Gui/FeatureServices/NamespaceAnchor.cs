// Stand-in for the namespace ZalleRo.AppPlatform.Gui.FeatureServices, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Gui.FeatureServices
{
	internal static class NamespaceAnchor
	{
	}
}
