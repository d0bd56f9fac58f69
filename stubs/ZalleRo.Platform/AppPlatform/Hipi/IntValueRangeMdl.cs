// Stand-in for the platform's integer range of a setting.
namespace ZalleRo.AppPlatform.Hipi
{
	public class IntValueRangeMdl : IIntValueRange
	{
		public IntValueRangeMdl(int minValue, int maxValue, int stepSize)
		{
			MinValue = minValue;
			MaxValue = maxValue;
			StepSize = stepSize;
		}

		public int MinValue { get; private set; }
		public int MaxValue { get; private set; }
		public int StepSize { get; private set; }
		public int StepWidth { get { return StepSize; } }

		public bool IsInRange(int value)
		{
			return value >= MinValue && value <= MaxValue && (StepSize <= 1 || (value - MinValue) % StepSize == 0);
		}

		public bool IsValueObjectInRange(object value)
		{
			int i;
			return value != null && int.TryParse(value.ToString(), out i) && IsInRange(i);
		}
	}
}
