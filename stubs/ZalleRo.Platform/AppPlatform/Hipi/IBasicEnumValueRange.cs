// Stand-in for the platform's plain range of names (an enumeration's allowed values and default).
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IBasicEnumValueRange : IValueRange
	{
		string[] Values { get; }
		string DefaultValue { get; }
	}
}
