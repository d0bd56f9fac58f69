// Stand-in for the namespace ZalleRo.AppPlatform.BusinessInterface.DataAccessBusinessRules.SharedBusinessObjects, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.BusinessInterface.DataAccessBusinessRules.SharedBusinessObjects
{
	internal static class NamespaceAnchor
	{
	}
}
