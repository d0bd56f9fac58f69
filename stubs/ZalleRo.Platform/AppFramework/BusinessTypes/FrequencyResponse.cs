// Stand-in for the platform's curve: level values at frequencies.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class FrequencyResponse
	{
		private double[] _key;
		private double[] _value;

		public FrequencyResponse(int count)
		{
			_key = new double[count];
			_value = new double[count];
		}

		public FrequencyResponse(double[] key, double[] value)
		{
			_key = (double[])key.Clone();
			_value = (double[])value.Clone();
		}

		/// <summary>Frequencies in Hz.</summary>
		public double[] Key
		{
			get { return _key; }
		}

		/// <summary>Levels in dB.</summary>
		public double[] Value
		{
			get { return _value; }
		}

		public int Count
		{
			get { return _key.Length; }
		}

		/// <summary>The levels at the given frequencies, linearly interpolated (held at the ends).</summary>
		public double[] ValueFromKey(double[] keys)
		{
			double[] result = new double[keys.Length];
			for (int i = 0; i < keys.Length; i++)
				result[i] = ValueFromKey(keys[i]);
			return result;
		}

		public double ValueFromKey(double key)
		{
			if (Count == 0)
				return 0;
			if (key <= _key[0])
				return _value[0];
			for (int i = 1; i < Count; i++)
			{
				if (key <= _key[i])
					return _value[i - 1] + (_value[i] - _value[i - 1]) * (key - _key[i - 1]) / (_key[i] - _key[i - 1]);
			}
			return _value[Count - 1];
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
