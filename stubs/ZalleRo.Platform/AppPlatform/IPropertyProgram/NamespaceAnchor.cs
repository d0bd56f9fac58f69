// Stand-in for the namespace ZalleRo.AppPlatform.IPropertyProgram, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.IPropertyProgram
{
	internal static class NamespaceAnchor
	{
	}
}
