// Stand-in for the platform's enumeration parameter of a feature; values outside the range are refused.
using System;

namespace ZalleRo.AppPlatform.Hipi
{
	public class EnumParam : IEnumParam
	{
		private string _value;

		public EnumParam(string name, IEnumValueRange range)
		{
			Name = name;
			DynamicRange = range;
			_value = range.DefaultValue;
		}

		public string Name { get; private set; }
		public IEnumValueRange DynamicRange { get; private set; }
		public string Value { get { return _value; } }

		public void Set(string value)
		{
			if (!DynamicRange.IsInRange(value))
				throw new ArgumentOutOfRangeException(Name, value, "Not in the value range.");
			_value = value;
		}

		public override string ToString()
		{
			return _value;
		}
	}
}
