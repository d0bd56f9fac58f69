// Stand-in for the namespace ZalleRo.AppFramework.Exceptions, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Exceptions
{
	internal static class NamespaceAnchor
	{
	}
}
