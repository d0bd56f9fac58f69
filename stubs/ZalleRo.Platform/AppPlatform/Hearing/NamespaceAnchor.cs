// Stand-in for the namespace ZalleRo.AppPlatform.Hearing, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Hearing
{
	internal static class NamespaceAnchor
	{
	}
}
