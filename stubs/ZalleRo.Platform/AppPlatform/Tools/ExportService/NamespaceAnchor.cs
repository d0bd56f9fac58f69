// Stand-in for the namespace ZalleRo.AppPlatform.Tools.ExportService, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Tools.ExportService
{
	internal static class NamespaceAnchor
	{
	}
}
