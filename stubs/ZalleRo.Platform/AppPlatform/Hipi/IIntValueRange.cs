// Stand-in for the platform's range of an integer parameter.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IIntValueRange : IValueRange
	{
		int MinValue { get; }
		int MaxValue { get; }
		int StepSize { get; }
		int StepWidth { get; }
		bool IsInRange(int value);
	}
}
