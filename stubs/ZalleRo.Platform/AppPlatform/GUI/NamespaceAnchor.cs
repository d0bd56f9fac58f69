// Stand-in for the namespace ZalleRo.AppPlatform.GUI, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.GUI
{
	internal static class NamespaceAnchor
	{
	}
}
