// Stand-in for the namespace ZalleRo.AppPlatform.General, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.General
{
	internal static class NamespaceAnchor
	{
	}
}
