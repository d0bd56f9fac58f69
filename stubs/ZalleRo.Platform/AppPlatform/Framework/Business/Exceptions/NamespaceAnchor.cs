// Stand-in for the namespace ZalleRo.AppPlatform.Framework.Business.Exceptions, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Framework.Business.Exceptions
{
	internal static class NamespaceAnchor
	{
	}
}
