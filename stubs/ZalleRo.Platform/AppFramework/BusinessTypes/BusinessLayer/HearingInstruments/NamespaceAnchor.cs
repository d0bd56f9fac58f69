// Stand-in for the namespace ZalleRo.AppFramework.BusinessTypes.BusinessLayer.HearingInstruments, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.BusinessTypes.BusinessLayer.HearingInstruments
{
	internal static class NamespaceAnchor
	{
	}
}
