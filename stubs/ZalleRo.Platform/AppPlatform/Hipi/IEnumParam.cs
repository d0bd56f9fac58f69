// Stand-in for the platform's enumeration parameter of a feature: its value and range.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IEnumParam
	{
		string Name { get; }
		string Value { get; }
		IEnumValueRange DynamicRange { get; }
	}
}
