// Stand-in for the namespace ZalleRo.AppinterfaceFramework.BaseLoader, which src/ imports without using any of its types.
namespace ZalleRo.AppinterfaceFramework.BaseLoader
{
	internal static class NamespaceAnchor
	{
	}
}
