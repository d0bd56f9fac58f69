// Stand-in for the platform's range of a text parameter: its maximum length.
namespace ZalleRo.AppPlatform.ValueTypes
{
	public class StringValueRange : IStringValueRange
	{
		public StringValueRange(int maxLength)
		{
			MaxLength = maxLength;
		}

		public int MaxLength { get; private set; }

		public bool IsInRange(string value)
		{
			return value != null && value.Length <= MaxLength;
		}
	}
}
