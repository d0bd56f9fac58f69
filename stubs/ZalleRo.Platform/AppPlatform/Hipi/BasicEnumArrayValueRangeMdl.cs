// Stand-in for the platform's range of a list-of-names setting: each element is one of the names.
using System.Collections;

namespace ZalleRo.AppPlatform.Hipi
{
	public class BasicEnumArrayValueRangeMdl : BasicEnumValueRange
	{
		public BasicEnumArrayValueRangeMdl(string[] values, string defaultValue)
			: base(values, defaultValue)
		{
		}

		/// <summary>A name, or a list of names, all of them allowed.</summary>
		public override bool IsValueObjectInRange(object value)
		{
			if (value is string)
				return base.IsValueObjectInRange(value);
			IEnumerable list = value as IEnumerable;
			if (list == null)
				return false;
			foreach (object item in list)
				if (!base.IsValueObjectInRange(item))
					return false;
			return true;
		}
	}
}
