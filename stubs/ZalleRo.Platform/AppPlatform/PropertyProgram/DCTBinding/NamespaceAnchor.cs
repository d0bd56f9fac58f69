// Stand-in for the namespace ZalleRo.AppPlatform.PropertyProgram.DCTBinding, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.PropertyProgram.DCTBinding
{
	internal static class NamespaceAnchor
	{
	}
}
