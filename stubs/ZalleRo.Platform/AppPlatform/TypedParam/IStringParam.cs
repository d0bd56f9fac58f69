// Stand-in for the platform's text parameter of an accessory or instrument.
using ZalleRo.AppPlatform.ValueTypes;

namespace ZalleRo.AppPlatform.TypedParam
{
	public interface IStringParam
	{
		string Value { get; }
		IStringValueRange DynamicRange { get; }
	}
}
