// Stand-in for the namespace ZalleRo.AppFramework.Recording, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Recording
{
	internal static class NamespaceAnchor
	{
	}
}
