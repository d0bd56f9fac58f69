// Stand-in for the platform's display settings of an accessory.
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.IAcP.Features
{
	public interface IDisplayA
	{
		BacklightIntervalSetting BacklightIntervalSeconds { get; set; }
		IEnumParam BacklightIntervalSecondsParam { get; }
	}
}
