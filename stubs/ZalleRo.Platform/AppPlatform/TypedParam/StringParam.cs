// Stand-in for the platform's text parameter; texts longer than the range are refused.
using System;
using ZalleRo.AppPlatform.ValueTypes;

namespace ZalleRo.AppPlatform.TypedParam
{
	public class StringParam : IStringParam
	{
		private string _value = string.Empty;

		public StringParam(int maxLength)
		{
			DynamicRange = new StringValueRange(maxLength);
		}

		public string Value { get { return _value; } }
		public IStringValueRange DynamicRange { get; private set; }

		public void Set(string value)
		{
			if (!DynamicRange.IsInRange(value))
				throw new ArgumentOutOfRangeException("value", value, "Longer than " + DynamicRange.MaxLength + " characters.");
			_value = value;
		}
	}
}
