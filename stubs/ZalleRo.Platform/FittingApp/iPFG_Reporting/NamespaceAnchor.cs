// Stand-in for the namespace ZalleRo.FittingApp.iPFG_Reporting, which src/ imports without using any of its types.
namespace ZalleRo.FittingApp.iPFG_Reporting
{
	internal static class NamespaceAnchor
	{
	}
}
