// Stand-in for the platform's plain range of names.
using System;

namespace ZalleRo.AppPlatform.Hipi
{
	public class BasicEnumValueRange : IBasicEnumValueRange
	{
		private readonly string[] _values;

		public BasicEnumValueRange(string[] values, string defaultValue)
		{
			_values = (string[])values.Clone();
			DefaultValue = defaultValue;
		}

		public string[] Values
		{
			get { return (string[])_values.Clone(); }
		}

		public string DefaultValue { get; private set; }

		public virtual bool IsValueObjectInRange(object value)
		{
			return value != null && Array.IndexOf(_values, value.ToString()) >= 0;
		}
	}
}
