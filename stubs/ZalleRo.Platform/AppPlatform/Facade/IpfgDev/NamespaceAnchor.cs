// Stand-in for the namespace ZalleRo.AppPlatform.Facade.IpfgDev, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Facade.IpfgDev
{
	internal static class NamespaceAnchor
	{
	}
}
