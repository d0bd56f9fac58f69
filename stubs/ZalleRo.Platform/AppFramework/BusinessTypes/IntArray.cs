// Stand-in for the platform's array of integer values of an instrument parameter.
using System.Collections;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class IntArray : IIntArray
	{
		private readonly int[] _values;

		public IntArray(int count)
		{
			_values = new int[count];
		}

		public IntArray(int[] values)
		{
			_values = (int[])values.Clone();
		}

		public int Count { get { return _values.Length; } }

		public int this[int index]
		{
			get { return _values[index]; }
			set { _values[index] = value; }
		}

		public bool Contains(int value)
		{
			return System.Array.IndexOf(_values, value) >= 0;
		}

		public IEnumerator GetEnumerator()
		{
			return _values.GetEnumerator();
		}

		/// <summary>The values, separated by commas.</summary>
		public override string ToString()
		{
			return string.Join(",", _values);
		}
	}
}
