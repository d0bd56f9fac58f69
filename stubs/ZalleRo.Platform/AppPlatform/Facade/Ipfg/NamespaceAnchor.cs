// Stand-in for the namespace ZalleRo.AppPlatform.Facade.Ipfg, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Facade.Ipfg
{
	internal static class NamespaceAnchor
	{
	}
}
