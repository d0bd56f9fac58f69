// Stand-in for the namespace ZalleRo.IpfgGuiFramework.GuiShared.GuiTools, which src/ imports without using any of its types.
namespace ZalleRo.IpfgGuiFramework.GuiShared.GuiTools
{
	internal static class NamespaceAnchor
	{
	}
}
