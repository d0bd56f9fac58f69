// Stand-in for the namespace ZalleRo.AppFramework.Basic.Logging, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Basic.Logging
{
	internal static class NamespaceAnchor
	{
	}
}
