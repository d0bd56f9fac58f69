// Stand-in for the platform's input mixer feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IInputMixerA : IHIFeature
	{
		IIntParam MicAttenuation { get; }
		void SetMicAttenuation(int value);
	}
}
