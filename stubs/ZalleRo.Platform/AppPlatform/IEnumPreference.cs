// Stand-in for a fitting preference that takes one of a list of names.
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform
{
	public interface IEnumPreference : IPreference
	{
		string Value { get; }
		new string FactoryDefaultValue { get; }
		new IBasicEnumValueRange OverallFactoryRange { get; }
	}
}
