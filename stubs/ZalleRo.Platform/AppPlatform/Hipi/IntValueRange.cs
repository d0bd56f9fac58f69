// Stand-in for the platform's range of an integer parameter: minimum, maximum and step.
namespace ZalleRo.AppPlatform.Hipi
{
	public class IntValueRange : IIntValueRange
	{
		public IntValueRange(int minValue, int maxValue, int stepSize)
		{
			MinValue = minValue;
			MaxValue = maxValue;
			StepSize = stepSize < 1 ? 1 : stepSize;
		}

		public int MinValue { get; private set; }
		public int MaxValue { get; private set; }
		public int StepSize { get; private set; }
		public int StepWidth { get { return StepSize; } }

		public bool IsInRange(int value)
		{
			return value >= MinValue && value <= MaxValue && (value - MinValue) % StepSize == 0;
		}

		public bool IsValueObjectInRange(object value)
		{
			int i;
			return value != null && int.TryParse(value.ToString(), out i) && IsInRange(i);
		}
	}
}
