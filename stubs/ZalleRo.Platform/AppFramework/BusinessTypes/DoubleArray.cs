// Stand-in for the framework's array of doubles (frequency grids and the like).
using System.Collections;
using System.Collections.Generic;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class DoubleArray : IEnumerable<double>
	{
		private readonly double[] _values;

		public DoubleArray(params double[] values)
		{
			_values = values == null ? new double[0] : (double[])values.Clone();
		}

		public int Count { get { return _values.Length; } }

		public double this[int index]
		{
			get { return _values[index]; }
			set { _values[index] = value; }
		}

		public double[] ToArray()
		{
			return (double[])_values.Clone();
		}

		public static implicit operator double[](DoubleArray array)
		{
			return array == null ? null : array.ToArray();
		}

		public static implicit operator DoubleArray(double[] values)
		{
			return values == null ? null : new DoubleArray(values);
		}

		public IEnumerator<double> GetEnumerator()
		{
			return ((IEnumerable<double>)_values).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _values.GetEnumerator();
		}
	}
}
