// Stand-in for the namespace ZalleRo.GuiControls.DomainControls, which src/ imports without using any of its types.
namespace ZalleRo.GuiControls.DomainControls
{
	internal static class NamespaceAnchor
	{
	}
}
