// Stand-in for the namespaces ZalleRo.GuiFramework and GuiFramework, which src/ imports without using
// any of their types (both map to this folder).
namespace ZalleRo.GuiFramework
{
	internal static class NamespaceAnchor
	{
	}
}

namespace GuiFramework
{
	internal static class NamespaceAnchor
	{
	}
}
