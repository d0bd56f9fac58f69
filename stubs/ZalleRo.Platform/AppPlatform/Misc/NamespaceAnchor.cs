// Stand-in for the namespace ZalleRo.AppPlatform.Misc, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Misc
{
	internal static class NamespaceAnchor
	{
	}
}
