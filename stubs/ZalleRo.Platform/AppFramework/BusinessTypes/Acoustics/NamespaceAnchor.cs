// Stand-in for the namespace ZalleRo.AppFramework.BusinessTypes.Acoustics, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.BusinessTypes.Acoustics
{
	internal static class NamespaceAnchor
	{
	}
}
