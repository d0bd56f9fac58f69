// Stand-in for the namespace ZalleRo.AppPlatform.Fitting, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Fitting
{
	internal static class NamespaceAnchor
	{
	}
}
