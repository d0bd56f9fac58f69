// Stand-in for the namespace ZalleRo.AppPlatform.GuiFramework.Security, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.GuiFramework.Security
{
	internal static class NamespaceAnchor
	{
	}
}
