// Stand-in for the namespace ZalleRo.AppFramework.BusinessTypes.BusinessLayer.HearingInstruments.InsightProgramming.DeviceProperties.Instrument, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.BusinessTypes.BusinessLayer.HearingInstruments.InsightProgramming.DeviceProperties.Instrument
{
	internal static class NamespaceAnchor
	{
	}
}
