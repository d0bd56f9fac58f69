// Stand-in for the namespace ZalleRo.AppPlatform.Tools.Services, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Tools.Services
{
	internal static class NamespaceAnchor
	{
	}
}
