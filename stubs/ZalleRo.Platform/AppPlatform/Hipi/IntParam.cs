// Stand-in for the platform's integer parameter of a feature; values outside the range are refused.
using System;

namespace ZalleRo.AppPlatform.Hipi
{
	public class IntParam : IIntParam
	{
		private int _value;

		public IntParam(string name, IIntValueRange range, int value)
		{
			Name = name;
			DynamicRange = range;
			Set(value);
		}

		public string Name { get; private set; }
		public IIntValueRange DynamicRange { get; private set; }
		public int Value { get { return _value; } }

		public void Set(int value)
		{
			if (!DynamicRange.IsInRange(value))
				throw new ArgumentOutOfRangeException(Name, value, "Not in the value range.");
			_value = value;
		}

		public override string ToString()
		{
			return _value.ToString();
		}
	}
}
