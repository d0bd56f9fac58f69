// Stand-in for the namespace ZalleRo.AppPlatform.Log, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Log
{
	internal static class NamespaceAnchor
	{
	}
}
