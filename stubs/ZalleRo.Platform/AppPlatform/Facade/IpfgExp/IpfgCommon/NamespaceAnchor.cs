// Stand-in for the namespace ZalleRo.AppPlatform.Facade.IpfgExp.IpfgCommon, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Facade.IpfgExp.IpfgCommon
{
	internal static class NamespaceAnchor
	{
	}
}
