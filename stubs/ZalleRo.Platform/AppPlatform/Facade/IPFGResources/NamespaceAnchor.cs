// Stand-in for the namespace ZalleRo.AppPlatform.Facade.IPFGResources, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Facade.IPFGResources
{
	internal static class NamespaceAnchor
	{
	}
}
