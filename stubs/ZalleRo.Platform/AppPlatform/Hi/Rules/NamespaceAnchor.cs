// Stand-in for the namespace ZalleRo.AppPlatform.Hi.Rules, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Hi.Rules
{
	internal static class NamespaceAnchor
	{
	}
}
