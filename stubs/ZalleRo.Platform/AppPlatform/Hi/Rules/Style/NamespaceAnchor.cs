// Stand-in for the namespace ZalleRo.AppPlatform.Hi.Rules.Style, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Hi.Rules.Style
{
	internal static class NamespaceAnchor
	{
	}
}
