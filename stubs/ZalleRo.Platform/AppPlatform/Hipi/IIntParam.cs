// Stand-in for the platform's integer parameter of a feature: its value and range.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IIntParam
	{
		string Name { get; }
		int Value { get; }
		IIntValueRange DynamicRange { get; }
	}
}
