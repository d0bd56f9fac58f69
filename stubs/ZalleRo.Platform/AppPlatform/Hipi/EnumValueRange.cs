// Stand-in for the platform's range of an enumeration parameter: the allowed names, each with its byte code.
using System;
using System.Collections.Generic;

namespace ZalleRo.AppPlatform.Hipi
{
	public class EnumValueRange : IEnumValueRange
	{
		private readonly List<string> _values = new List<string>();
		private readonly Dictionary<string, byte> _codes = new Dictionary<string, byte>();

		public EnumValueRange()
		{
		}

		public EnumValueRange(IEnumValueRange source)
		{
			if (source == null)
				return;
			foreach (string value in source.Values)
				Add(value, source.GetByte(value));
			DefaultValue = source.DefaultValue;
		}

		/// <summary>Copies the values of source that are names of the given enum type.</summary>
		public EnumValueRange(IEnumValueRange source, Type enumType)
		{
			if (source == null)
				return;
			foreach (string value in source.Values)
				if (Enum.IsDefined(enumType, value))
					Add(value, source.GetByte(value));
			if (source.DefaultValue != null && IsInRange(source.DefaultValue))
				DefaultValue = source.DefaultValue;
		}

		public EnumValueRange(IEnumerable<string> values)
		{
			byte code = 0;
			foreach (string value in values)
				Add(value, code++);
		}

		public List<string> Values { get { return _values; } }
		public string DefaultValue { get; set; }
		public int Length { get { return _values.Count; } }

		public bool IsInRange(string value)
		{
			return value != null && _codes.ContainsKey(value);
		}

		public bool IsValueObjectInRange(object value)
		{
			return value != null && IsInRange(value.ToString());
		}

		public bool IsContainedIn(IEnumValueRange other)
		{
			if (other == null)
				return false;
			foreach (string value in _values)
				if (!other.IsInRange(value))
					return false;
			return true;
		}

		public byte GetByte(string value)
		{
			byte code;
			if (value == null || !_codes.TryGetValue(value, out code))
				throw new ArgumentOutOfRangeException("value", value, "Not in the value range.");
			return code;
		}

		public void Add(string value, byte code)
		{
			if (_codes.ContainsKey(value))
				return;
			_values.Add(value);
			_codes[value] = code;
			if (DefaultValue == null)
				DefaultValue = value;
		}

		public void Remove(string value)
		{
			if (!_codes.Remove(value))
				return;
			_values.Remove(value);
			if (DefaultValue == value)
				DefaultValue = _values.Count > 0 ? _values[0] : null;
		}
	}
}
