// Stand-in for the namespace ZalleRo.AppPlatform.GuiFramework.Constraint, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.GuiFramework.Constraint
{
	internal static class NamespaceAnchor
	{
	}
}
