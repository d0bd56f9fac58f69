// Stand-in for the namespace ZalleRo.AppFramework.Data.Db, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Data.Db
{
	internal static class NamespaceAnchor
	{
	}
}
