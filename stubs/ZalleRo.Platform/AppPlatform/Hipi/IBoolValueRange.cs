// Stand-in for the platform's range of an on/off parameter.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IBoolValueRange : IValueRange
	{
		bool CanBeOn { get; }
		bool CanBeOff { get; }
		bool DefaultValue { get; }
	}
}
