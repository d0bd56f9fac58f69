// Stand-in for the namespace ZalleRo.AppPlatform.Framework.GUI, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Framework.GUI
{
	internal static class NamespaceAnchor
	{
	}
}
