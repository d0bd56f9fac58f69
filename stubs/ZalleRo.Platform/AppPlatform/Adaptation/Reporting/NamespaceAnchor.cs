// Stand-in for the namespace ZalleRo.AppPlatform.Adaptation.Reporting, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Adaptation.Reporting
{
	internal static class NamespaceAnchor
	{
	}
}
