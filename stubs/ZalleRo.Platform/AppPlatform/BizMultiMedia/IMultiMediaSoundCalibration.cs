// Stand-in for the platform's calibration of the PC sound output.
using System;

namespace ZalleRo.AppPlatform.BizMultiMedia
{
	public interface IMultiMediaSoundCalibration : IDisposable
	{
		CalibrationState Status { get; }
		/// <summary>The last measured sound level in dB SPL.</summary>
		double SoundLevel { get; }
		void StartAdjustOverall();
		void StartMeasureVolume(bool isSubwoofer);
		void Stop();
	}
}
