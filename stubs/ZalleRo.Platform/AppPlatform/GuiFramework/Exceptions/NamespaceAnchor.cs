// Stand-in for the namespace ZalleRo.AppPlatform.GuiFramework.Exceptions, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.GuiFramework.Exceptions
{
	internal static class NamespaceAnchor
	{
	}
}
