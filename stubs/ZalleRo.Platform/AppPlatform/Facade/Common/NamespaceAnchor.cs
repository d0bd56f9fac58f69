// Stand-in for the namespace ZalleRo.AppPlatform.Facade.Common, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Facade.Common
{
	internal static class NamespaceAnchor
	{
	}
}
