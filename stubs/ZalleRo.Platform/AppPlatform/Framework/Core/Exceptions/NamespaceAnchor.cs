// Stand-in for the namespace ZalleRo.AppPlatform.Framework.Core.Exceptions, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Framework.Core.Exceptions
{
	internal static class NamespaceAnchor
	{
	}
}
