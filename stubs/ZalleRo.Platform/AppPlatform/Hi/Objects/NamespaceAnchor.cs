// Stand-in for the namespace ZalleRo.AppPlatform.Hi.Objects, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Hi.Objects
{
	internal static class NamespaceAnchor
	{
	}
}
