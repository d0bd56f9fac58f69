// Stand-in for the namespace ZalleRo.AppPlatform.Facade.Fittings, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Facade.Fittings
{
	internal static class NamespaceAnchor
	{
	}
}
