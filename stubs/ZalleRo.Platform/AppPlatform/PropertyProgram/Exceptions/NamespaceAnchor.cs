// Stand-in for the namespace ZalleRo.AppPlatform.PropertyProgram.Exceptions, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.PropertyProgram.Exceptions
{
	internal static class NamespaceAnchor
	{
	}
}
