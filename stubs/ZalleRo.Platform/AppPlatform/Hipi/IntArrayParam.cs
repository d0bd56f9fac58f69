// Stand-in for the platform's parameter holding a list of integers (serial numbers).
using System;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Hipi
{
	public class IntArrayParam : IIntArrayParam, IArrayValueRange
	{
		private IIntArray _value = new IntArray(0);

		public IntArrayParam(int maxCount)
		{
			MaxCount = maxCount;
		}

		public int MaxCount { get; private set; }
		public IIntArray Value { get { return _value; } }
		public IArrayValueRange DynamicRange { get { return this; } }

		public void Set(IIntArray value)
		{
			if (value.Count > MaxCount)
				throw new ArgumentOutOfRangeException("value", value.Count, "More than " + MaxCount + " elements.");
			_value = value;
		}

		public override string ToString()
		{
			return _value.ToString();
		}
	}
}
