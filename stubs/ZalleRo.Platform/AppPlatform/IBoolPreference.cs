// Stand-in for a fitting preference that is on or off.
namespace ZalleRo.AppPlatform
{
	public interface IBoolPreference : IPreference
	{
		bool Value { get; }
	}
}
