// Stand-in for the namespace ZalleRo.AppPlatform.Hipi.Processing, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Hipi.Processing
{
	internal static class NamespaceAnchor
	{
	}
}
