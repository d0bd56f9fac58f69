// Stand-in for the namespace ZalleRo.AppPlatform.DataAccess, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.DataAccess
{
	internal static class NamespaceAnchor
	{
	}
}
