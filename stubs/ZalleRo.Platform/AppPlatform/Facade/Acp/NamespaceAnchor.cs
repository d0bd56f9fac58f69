// Stand-in for the namespace ZalleRo.AppPlatform.Facade.Acp, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Facade.Acp
{
	internal static class NamespaceAnchor
	{
	}
}
