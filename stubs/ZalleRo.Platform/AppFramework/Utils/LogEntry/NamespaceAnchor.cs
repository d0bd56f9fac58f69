// Stand-in for the namespace ZalleRo.AppFramework.Utils.LogEntry, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Utils.LogEntry
{
	internal static class NamespaceAnchor
	{
	}
}
