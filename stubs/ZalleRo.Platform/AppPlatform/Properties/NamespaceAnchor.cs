// Stand-in for the namespace ZalleRo.AppPlatform.Properties, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Properties
{
	internal static class NamespaceAnchor
	{
	}
}
