// Stand-in for the platform's streaming input mixer feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IStreamInputMixerA : IHIFeature
	{
		IIntParam MicAttenuation { get; }
		void SetMicAttenuation(int value);
	}
}
