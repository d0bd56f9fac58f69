// Stand-in for the platform's frequency compression feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IFrequencyCompressionA : IHIFeature
	{
		IIntParam CutOffFrequency { get; }
		IIntParam Compression { get; }
		void SetCutOffFrequency(int value);
		void SetCompression(int value);
		double Compress(double frequency);
	}
}
