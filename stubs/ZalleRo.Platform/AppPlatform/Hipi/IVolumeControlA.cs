// Stand-in for the platform's volume control feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IVolumeControlA : IHIFeature
	{
		IIntParam Offset { get; }
		IIntParam Range { get; }
		IEnumParam StepSize { get; }
		void SetOffset(int value);
		void SetRange(int value);
	}
}
