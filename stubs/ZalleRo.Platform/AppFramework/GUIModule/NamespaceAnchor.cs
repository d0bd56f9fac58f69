// Stand-in for the namespace ZalleRo.AppFramework.GUIModule, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.GUIModule
{
	internal static class NamespaceAnchor
	{
	}
}
