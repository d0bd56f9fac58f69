// Stand-in for the platform's sound card mixer controller.
namespace ZalleRo.AppPlatform.MultiMedia
{
	public interface IMixerController
	{
		bool IgnoreMixerControlErrors { get; set; }
		MixerLineControl GetMixerLineControl(MIXERLINE_COMPONENTTYPE lineType);
		/// <summary>Remembers the line volumes so that a cancelled calibration can restore them.</summary>
		void CalibrationInit();
		void CalibrationClose(bool restore);
	}
}
