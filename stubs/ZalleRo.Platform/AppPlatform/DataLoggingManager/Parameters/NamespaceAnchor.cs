// Stand-in for the namespace ZalleRo.AppPlatform.DataLoggingManager.Parameters, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.DataLoggingManager.Parameters
{
	internal static class NamespaceAnchor
	{
	}
}
