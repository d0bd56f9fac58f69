// Stand-in for the platform's list of detect infos.
using System.Collections;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public class HiDetectInfoCollection : IDetectInfoCollection
	{
		private readonly ArrayList _items = new ArrayList();

		public void Add(IDetectInfo info)
		{
			_items.Add(info);
		}

		public IDetectInfo this[int index] { get { return (IDetectInfo)_items[index]; } }
		public int Count { get { return _items.Count; } }
		public bool IsSynchronized { get { return false; } }
		public object SyncRoot { get { return _items.SyncRoot; } }

		public void CopyTo(System.Array array, int index)
		{
			_items.CopyTo(array, index);
		}

		public IEnumerator GetEnumerator()
		{
			return _items.GetEnumerator();
		}
	}
}
