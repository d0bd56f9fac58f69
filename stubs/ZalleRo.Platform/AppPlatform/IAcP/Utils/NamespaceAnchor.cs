// Stand-in for the namespace ZalleRo.AppPlatform.IAcP.Utils, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.IAcP.Utils
{
	internal static class NamespaceAnchor
	{
	}
}
