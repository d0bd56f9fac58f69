// Stand-in for the namespace ZalleRo.AppPlatform.Exceptions, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Exceptions
{
	internal static class NamespaceAnchor
	{
	}
}
