// Stand-in for the namespace ZalleRo.AppFramework.BusinessTypes.BusinessLayer.HearingInstruments.InsightProgramming, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.BusinessTypes.BusinessLayer.HearingInstruments.InsightProgramming
{
	internal static class NamespaceAnchor
	{
	}
}
