// Stand-in for the namespace ZalleRo.AppFramework.Logging, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Logging
{
	internal static class NamespaceAnchor
	{
	}
}
