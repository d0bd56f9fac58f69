// Stand-in for the platform's binaural streaming of manual programs feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IBinauralStreamingManualProgA : IHIFeature
	{
		IEnumParam DirectionSelectionByToggle { get; }
		void SetDirectionSelectionByToggle(string value);
	}
}
