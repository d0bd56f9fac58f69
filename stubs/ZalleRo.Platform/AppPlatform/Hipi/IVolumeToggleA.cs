// Stand-in for the platform's volume toggle feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IVolumeToggleA : IHIFeature
	{
		IIntParam Offset { get; }
		IIntParam Range { get; }
		IEnumParam StepSize { get; }
		void SetOffset(int value);
		void SetRange(int value);
	}
}
