// Stand-in for the namespace ZalleRo.AppPlatform.Facade.IpfgExp.CommonDataClasses, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Facade.IpfgExp.CommonDataClasses
{
	internal static class NamespaceAnchor
	{
	}
}
