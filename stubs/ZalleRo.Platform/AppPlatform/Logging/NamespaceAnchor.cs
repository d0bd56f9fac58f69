// Stand-in for the namespace ZalleRo.AppPlatform.Logging, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Logging
{
	internal static class NamespaceAnchor
	{
	}
}
