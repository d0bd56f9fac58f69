// Stand-in for the platform's range of a list-of-names setting: each element is one of the names.
using System;
using System.Collections;

namespace ZalleRo.AppPlatform.Hipi
{
	public class BasicEnumArrayValueRangeMdl : IBasicEnumValueRange
	{
		private readonly string[] _values;

		public BasicEnumArrayValueRangeMdl(string[] values, string defaultValue)
		{
			_values = (string[])values.Clone();
			DefaultValue = defaultValue;
		}

		public string[] Values
		{
			get { return (string[])_values.Clone(); }
		}

		public string DefaultValue { get; private set; }

		/// <summary>A name, or a list of names, all of them allowed.</summary>
		public bool IsValueObjectInRange(object value)
		{
			if (value is string)
				return Array.IndexOf(_values, (string)value) >= 0;
			IEnumerable list = value as IEnumerable;
			if (list == null)
				return false;
			foreach (object item in list)
				if (item == null || Array.IndexOf(_values, item.ToString()) < 0)
					return false;
			return true;
		}
	}
}
