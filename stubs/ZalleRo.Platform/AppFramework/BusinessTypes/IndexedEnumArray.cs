// Stand-in for the platform's array of enumeration values of an instrument parameter; values outside the
// element range and more elements than it allows are refused.
using System;
using System.Collections.Generic;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class IndexedEnumArray : IIndexedEnumArray
	{
		private readonly List<IndexedEnumEntry> _entries = new List<IndexedEnumEntry>();

		public IndexedEnumArray(IndexedEnumElementRange elementRange)
		{
			ElementRange = elementRange;
		}

		public IndexedEnumArray(IIndexedEnumArray source)
		{
			IndexedEnumArray array = source as IndexedEnumArray;
			ElementRange = array == null ? null : array.ElementRange;
			for (int i = 0; i < source.Count; i++)
				_entries.Add(source[i]);
		}

		public IndexedEnumElementRange ElementRange { get; private set; }
		public int Count { get { return _entries.Count; } }
		public IndexedEnumEntry this[int position] { get { return _entries[position]; } }

		public void Add(int index, string value)
		{
			if (ElementRange != null) {
				if (!ElementRange.ValueValueRange.IsInRange(value))
					throw new ArgumentOutOfRangeException("value", value, "Not in the value range.");
				if (_entries.Count >= ElementRange.MaxCount)
					throw new InvalidOperationException("No more elements allowed.");
			}
			_entries.Add(new IndexedEnumEntry(index, value));
		}

		public void RemoveAt(int position)
		{
			_entries.RemoveAt(position);
		}

		/// <summary>The entries as "index:value", separated by commas.</summary>
		public override string ToString()
		{
			return string.Join(",", _entries.ConvertAll(e => e.Index + ":" + e.Value));
		}
	}
}
