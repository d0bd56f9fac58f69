// Stand-in for the namespace ZalleRo.AppPlatform.DataUpload, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.DataUpload
{
	internal static class NamespaceAnchor
	{
	}
}
