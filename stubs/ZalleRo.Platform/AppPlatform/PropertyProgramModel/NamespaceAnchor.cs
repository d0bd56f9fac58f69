// Stand-in for the namespace ZalleRo.AppPlatform.PropertyProgramModel, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.PropertyProgramModel
{
	internal static class NamespaceAnchor
	{
	}
}
