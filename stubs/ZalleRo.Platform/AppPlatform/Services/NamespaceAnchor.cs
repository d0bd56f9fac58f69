// Stand-in for the namespace ZalleRo.AppPlatform.Services, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Services
{
	internal static class NamespaceAnchor
	{
	}
}
