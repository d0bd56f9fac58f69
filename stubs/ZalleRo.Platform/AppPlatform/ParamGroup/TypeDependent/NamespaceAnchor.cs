// Stand-in for the namespace ZalleRo.AppPlatform.ParamGroup.TypeDependent, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.ParamGroup.TypeDependent
{
	internal static class NamespaceAnchor
	{
	}
}
