// Stand-in for the namespace ZalleRo.AppPlatform.Fentanix, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Fentanix
{
	internal static class NamespaceAnchor
	{
	}
}
