// Stand-in for the namespace ZalleRo.AppPlatform.Facade.Resources, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Facade.Resources
{
	internal static class NamespaceAnchor
	{
	}
}
