// Stand-in for the namespace ZalleRo.AppPlatform.Framework, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Framework
{
	internal static class NamespaceAnchor
	{
	}
}
