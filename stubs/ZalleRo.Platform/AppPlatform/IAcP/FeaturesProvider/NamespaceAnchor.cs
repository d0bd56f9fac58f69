// Stand-in for the namespace ZalleRo.AppPlatform.IAcP.FeaturesProvider, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.IAcP.FeaturesProvider
{
	internal static class NamespaceAnchor
	{
	}
}
