// Stand-in for the platform's range of a text parameter: its maximum length.
namespace ZalleRo.AppPlatform.ValueTypes
{
	public interface IStringValueRange
	{
		int MaxLength { get; }
		bool IsInRange(string value);
	}
}
