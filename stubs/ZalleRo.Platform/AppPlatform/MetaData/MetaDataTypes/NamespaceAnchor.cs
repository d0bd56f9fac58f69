// Stand-in for the namespace ZalleRo.AppPlatform.MetaData.MetaDataTypes, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.MetaData.MetaDataTypes
{
	internal static class NamespaceAnchor
	{
	}
}
