// Stand-in for the namespace ZalleRo.AppPlatform.Facade.Registry, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Facade.Registry
{
	internal static class NamespaceAnchor
	{
	}
}
