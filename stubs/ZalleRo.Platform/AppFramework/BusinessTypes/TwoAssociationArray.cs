// Stand-in for the platform's curve: values over ascending keys, read by linear interpolation; a
// collection of its points.
using System;
using System.Collections;

using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class TwoAssociationArray : ITwoAssociationArray, ICollection
	{
		protected double[] _key;
		protected double[] _value;

		public TwoAssociationArray(int count)
		{
			_key = new double[count];
			_value = new double[count];
		}

		public TwoAssociationArray(double[] keys, double[] values)
		{
			if (keys.Length != values.Length)
				throw new ArgumentException("Keys and values differ in length.");
			_key = (double[])keys.Clone();
			_value = (double[])values.Clone();
		}

		public TwoAssociationArray(ITwoAssociationArray source) : this(source.Key, source.Value)
		{
		}

		public double[] Key { get { return _key; } }
		public double[] Value { get { return _value; } }
		public int Count { get { return _key.Length; } }
		public TwoAssociation this[int index] { get { return new TwoAssociation(_key[index], _value[index]); } }

		#region ICollection

		object ICollection.SyncRoot { get { return this; } }
		bool ICollection.IsSynchronized { get { return false; } }

		void ICollection.CopyTo(Array array, int index)
		{
			for (int i = 0; i < Count; i++)
				array.SetValue(this[i], index + i);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			for (int i = 0; i < Count; i++)
				yield return this[i];
		}

		#endregion

		/// <summary>Linear interpolation between the neighbouring keys; outside the keys the nearest value.</summary>
		public double ValueFromKey(double key)
		{
			int n = _key.Length;
			if (n == 0)
				return double.NaN;
			if (key <= _key[0])
				return _value[0];
			if (key >= _key[n - 1])
				return _value[n - 1];
			for (int i = 1; i < n; i++) {
				if (key <= _key[i]) {
					double span = _key[i] - _key[i - 1];
					return span == 0 ? _value[i] : _value[i - 1] + (_value[i] - _value[i - 1]) * (key - _key[i - 1]) / span;
				}
			}
			return _value[n - 1];
		}

		public double[] ValueFromKey(double[] keys)
		{
			double[] result = new double[keys.Length];
			for (int i = 0; i < keys.Length; i++)
				result[i] = ValueFromKey(keys[i]);
			return result;
		}

		/// <summary>This curve minus the other, on this curve's keys.</summary>
		public ITwoAssociationArray Subtract(ITwoAssociationArray other)
		{
			TwoAssociationArray result = new TwoAssociationArray(_key, _value);
			for (int i = 0; i < _key.Length; i++)
				result._value[i] -= other.ValueFromKey(_key[i]);
			return result;
		}

		/// <summary>Resamples the curve onto the given keys.</summary>
		public void MapToNewGrid(double[] keys)
		{
			double[] values = ValueFromKey(keys);
			_key = (double[])keys.Clone();
			_value = values;
		}
	}
}
