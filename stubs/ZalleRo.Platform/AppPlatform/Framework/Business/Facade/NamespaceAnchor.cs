// Stand-in for the namespace ZalleRo.AppPlatform.Framework.Business.Facade, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Framework.Business.Facade
{
	internal static class NamespaceAnchor
	{
	}
}
