// Stand-in for the namespace ZalleRo.AppFramework.Reporting, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Reporting
{
	internal static class NamespaceAnchor
	{
	}
}
