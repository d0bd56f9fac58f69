// Stand-in for the namespace ZalleRo.IpfgGuiFramework.GuiProperty, which src/ imports without using any of its types.
namespace ZalleRo.IpfgGuiFramework.GuiProperty
{
	internal static class NamespaceAnchor
	{
	}
}
