// Stand-in for the namespace ZalleRo.AppPlatform.BusinessDataAccess, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.BusinessDataAccess
{
	internal static class NamespaceAnchor
	{
	}
}
