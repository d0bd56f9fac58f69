// Stand-in for the namespace ZalleRo.AppFramework.GUIDialogs, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.GUIDialogs
{
	internal static class NamespaceAnchor
	{
	}
}
