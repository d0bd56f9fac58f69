// Stand-in for the platform's list of accessories found.
using System.Collections;
using System.Collections.Generic;

namespace ZalleRo.AppPlatform.IAcP
{
	public class AccessoryLinkIdCollection<T> : IAccessoryLinkIdCollection<T>
	{
		private readonly List<T> _items;

		public AccessoryLinkIdCollection(IEnumerable<T> items)
		{
			_items = new List<T>(items);
		}

		public int Count { get { return _items.Count; } }

		public IEnumerator<T> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
