// Stand-in for the namespace ZalleRo.AppFramework.Utils.Log, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Utils.Log
{
	internal static class NamespaceAnchor
	{
	}
}
