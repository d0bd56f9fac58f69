// Stand-in for the platform's frequency response (levels over frequencies).
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class FrequencyResponse : TwoAssociationArray, IFrequencyResponse
	{
		public FrequencyResponse(int count) : base(count)
		{
		}

		public FrequencyResponse(double[] frequencies, double[] levels) : base(frequencies, levels)
		{
		}

		public FrequencyResponse(ITwoAssociationArray source) : base(source)
		{
		}

		/// <summary>True when the other curve has a level within the tolerance at each of this curve's frequencies.</summary>
		public bool Equals(ITwoAssociationArray other, double tolerance)
		{
			if (other == null)
				return false;
			for (int i = 0; i < Count; i++)
				if (System.Math.Abs(_value[i] - other.ValueFromKey(_key[i])) > tolerance)
					return false;
			return true;
		}

		/// <summary>Fills points without a level (NaN) at either end with the nearest known level.</summary>
		public void ExtrapolateHorizontal()
		{
			int first = 0, last = Count - 1;
			while (first < Count && double.IsNaN(_value[first]))
				first++;
			while (last >= 0 && double.IsNaN(_value[last]))
				last--;
			if (first > last)
				return;
			for (int i = 0; i < first; i++)
				_value[i] = _value[first];
			for (int i = last + 1; i < Count; i++)
				_value[i] = _value[last];
		}

		public FrequencyResponse Clone()
		{
			return new FrequencyResponse(_key, _value);
		}

		/// <summary>Reads a curve from text lines "tag=v1,v2,..." (or "&lt;tag&gt;v1,v2&lt;/tag&gt;"), one line
		/// for the frequencies and one for the levels. An absent tag gives an empty curve.</summary>
		public static FrequencyResponse FrequencyResponseFrom(System.IO.TextReader reader, string keyTag, string valueTag, string separator)
		{
			System.IO.StreamReader sr = reader as System.IO.StreamReader;
			if (sr != null)
				sr.DiscardBufferedData();
			string keys = null, values = null;
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				keys = keys ?? TagValue(line, keyTag);
				values = values ?? TagValue(line, valueTag);
			}
			if (keys == null || values == null)
				return new FrequencyResponse(0);
			double[] k = Parse(keys, separator), v = Parse(values, separator);
			int n = System.Math.Min(k.Length, v.Length);
			System.Array.Resize(ref k, n);
			System.Array.Resize(ref v, n);
			return new FrequencyResponse(k, v);
		}

		private static string TagValue(string line, string tag)
		{
			string t = line.Trim();
			if (t.StartsWith(tag + "="))
				return t.Substring(tag.Length + 1);
			string open = "<" + tag + ">", close = "</" + tag + ">";
			int a = t.IndexOf(open), b = t.IndexOf(close);
			return a >= 0 && b > a ? t.Substring(a + open.Length, b - a - open.Length) : null;
		}

		private static double[] Parse(string list, string separator)
		{
			string[] parts = list.Split(new[] { separator }, System.StringSplitOptions.RemoveEmptyEntries);
			double[] result = new double[parts.Length];
			for (int i = 0; i < parts.Length; i++)
				result[i] = double.Parse(parts[i].Trim(), System.Globalization.CultureInfo.InvariantCulture);
			return result;
		}
	}
}
