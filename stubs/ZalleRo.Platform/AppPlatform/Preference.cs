// Stand-in for one fitting preference of one fitting mode, read from and written to the preferences store.
using System;
using System.Globalization;
using System.Linq;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform
{
	public class Preference : IEnumPreference, IBoolPreference, IIntPreference
	{
		private readonly PreferenceStore _store;
		private readonly FittingMode _mode;

		public Preference(PreferenceStore store, FittingMode mode, PreferenceId id)
		{
			_store = store;
			_mode = mode;
			Id = id;
		}

		public PreferenceId Id { get; private set; }

		public PreferenceInterfaceType InterfaceType
		{
			get { return Id.InterfaceType; }
		}

		/// <summary>A value is stored for the mode, or the preference has a factory default.</summary>
		public bool HasValue
		{
			get { return _store.Get(_mode, Id) != null || Id.FactoryDefault != null; }
		}

		public bool HasNonNullValue
		{
			get { return _store.Get(_mode, Id) != null; }
		}

		public bool IsModeSensitive
		{
			get { return Id.IsModeSensitive; }
		}

		/// <summary>A preference with a single possible value can't be changed.</summary>
		public bool IsReadOnly
		{
			get { return Id.Values != null && Id.Values.Length == 1; }
		}

		public object NullableValue
		{
			get { return Parse(_store.Get(_mode, Id)); }
		}

		public object FactoryDefaultValue
		{
			get { return Parse(Id.FactoryDefault); }
		}

		string IEnumPreference.Value
		{
			get { return _store.Get(_mode, Id); }
		}

		string IEnumPreference.FactoryDefaultValue
		{
			get { return Id.FactoryDefault; }
		}

		bool IBoolPreference.Value
		{
			get { return string.Equals(_store.Get(_mode, Id), "True", StringComparison.OrdinalIgnoreCase); }
		}

		int IIntPreference.Value
		{
			get
			{
				int value;
				return int.TryParse(_store.Get(_mode, Id), System.Globalization.NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
			}
		}

		public IValueRange OverallFactoryRange
		{
			get
			{
				switch (Id.InterfaceType)
				{
					case PreferenceInterfaceType.EnumerationArray:
						return new BasicEnumArrayValueRangeMdl(Id.Values, Id.FactoryDefault);
					case PreferenceInterfaceType.Boolean:
						return new BasicEnumValueRange(new[] { "False", "True" }, Id.FactoryDefault);
					case PreferenceInterfaceType.Range:
						return new IntValueRangeMdl(Id.Values.Length > 0 ? int.Parse(Id.Values[0], CultureInfo.InvariantCulture) : 0,
							Id.Values.Length > 1 ? int.Parse(Id.Values[1], CultureInfo.InvariantCulture) : 100, 1);
					default:
						return new BasicEnumValueRange(Id.Values, Id.FactoryDefault);
				}
			}
		}

		IBasicEnumValueRange IEnumPreference.OverallFactoryRange
		{
			get { return OverallFactoryRange as IBasicEnumValueRange; }
		}

		/// <summary>Without instrument limits, the same as the overall range.</summary>
		public IValueRange IntersectedRange(Side side)
		{
			return OverallFactoryRange;
		}

		private object Parse(string text)
		{
			if (text == null)
				return null;
			switch (Id.InterfaceType)
			{
				case PreferenceInterfaceType.Boolean:
					return string.Equals(text, "True", StringComparison.OrdinalIgnoreCase);
				case PreferenceInterfaceType.EnumerationArray:
					return text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				case PreferenceInterfaceType.Range:
					return int.Parse(text, CultureInfo.InvariantCulture);
				default:
					return text;
			}
		}

		/// <summary>The text form of a value of this preference's kind.</summary>
		public static string Format(object value)
		{
			if (value == null)
				return null;
			if (value is bool)
				return (bool)value ? "True" : "False";
			if (value is string)
				return (string)value;
			System.Collections.IEnumerable list = value as System.Collections.IEnumerable;
			if (list != null)
				return string.Join(",", list.Cast<object>().Select(o => Convert.ToString(o, CultureInfo.InvariantCulture)).ToArray());
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}
	}
}
