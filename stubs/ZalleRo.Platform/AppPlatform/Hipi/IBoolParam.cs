// Stand-in for the platform's on/off parameter of a feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IBoolParam
	{
		string Name { get; }
		bool Value { get; }
		IBoolValueRange DynamicRange { get; }
	}
}
