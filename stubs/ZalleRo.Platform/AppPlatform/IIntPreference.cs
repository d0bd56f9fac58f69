// Stand-in for a fitting preference that takes a number within a range.
namespace ZalleRo.AppPlatform
{
	public interface IIntPreference : IPreference
	{
		int Value { get; }
	}
}
