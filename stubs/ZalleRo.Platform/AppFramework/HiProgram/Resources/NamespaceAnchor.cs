// Stand-in for the namespace ZalleRo.AppFramework.HiProgram.Resources, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.HiProgram.Resources
{
	internal static class NamespaceAnchor
	{
	}
}
