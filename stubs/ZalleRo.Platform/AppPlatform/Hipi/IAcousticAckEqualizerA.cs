// Stand-in for the platform's acoustic acknowledge equalizer feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IAcousticAckEqualizerA : IHIFeature
	{
		bool AckEqEnabled { get; set; }
		IIntParam EQCutOffFrequency { get; }
		IIntParam GainCorrection { get; }
		void SetEQCutOffFrequency(int value);
		void SetEQCutOffFrequency(double value);
		void SetGainCorrection(int value);
		void SetGainCorrection(double value);
	}
}
