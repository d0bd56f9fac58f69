// Stand-in for the namespace ZalleRo.AppFramework.Fitting, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Fitting
{
	internal static class NamespaceAnchor
	{
	}
}
