// Stand-in for the namespace ZalleRo.AppPlatform.Entities.Services, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Entities.Services
{
	internal static class NamespaceAnchor
	{
	}
}
