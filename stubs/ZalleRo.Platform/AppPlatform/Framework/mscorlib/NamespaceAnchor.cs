// Stand-in for the namespace ZalleRo.AppPlatform.Framework.mscorlib, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Framework.mscorlib
{
	internal static class NamespaceAnchor
	{
	}
}
