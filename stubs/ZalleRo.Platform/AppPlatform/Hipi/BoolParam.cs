// Stand-in for the platform's on/off parameter of a feature; values outside the range are refused.
using System;

namespace ZalleRo.AppPlatform.Hipi
{
	public class BoolParam : IBoolParam
	{
		private bool _value;

		public BoolParam(string name, IBoolValueRange range, bool value)
		{
			Name = name;
			DynamicRange = range;
			_value = value;
		}

		public string Name { get; private set; }
		public IBoolValueRange DynamicRange { get; private set; }
		public bool Value { get { return _value; } }

		public void Set(bool value)
		{
			if (!DynamicRange.IsValueObjectInRange(value))
				throw new ArgumentOutOfRangeException(Name, value, "Not in the value range.");
			_value = value;
		}

		public override string ToString()
		{
			return _value.ToString();
		}
	}
}
