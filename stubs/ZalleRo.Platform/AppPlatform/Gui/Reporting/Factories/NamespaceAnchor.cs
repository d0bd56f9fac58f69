// Stand-in for the namespace ZalleRo.AppPlatform.Gui.Reporting.Factories, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Gui.Reporting.Factories
{
	internal static class NamespaceAnchor
	{
	}
}
