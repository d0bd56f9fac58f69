// Stand-in for the namespace ZalleRo.Reporting.Report, which src/ imports without using any of its types.
namespace ZalleRo.Reporting.Report
{
	internal static class NamespaceAnchor
	{
	}
}
