// Stand-in for the namespace ZalleRo.AppPlatform.Commands, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Commands
{
	internal static class NamespaceAnchor
	{
	}
}
