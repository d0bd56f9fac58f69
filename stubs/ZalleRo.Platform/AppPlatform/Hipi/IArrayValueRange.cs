// Stand-in for the platform's range of an array parameter: how many elements it holds at most.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IArrayValueRange
	{
		int MaxCount { get; }
	}
}
