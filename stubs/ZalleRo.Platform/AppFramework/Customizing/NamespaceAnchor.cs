// Stand-in for the namespace ZalleRo.AppFramework.Customizing, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Customizing
{
	internal static class NamespaceAnchor
	{
	}
}
