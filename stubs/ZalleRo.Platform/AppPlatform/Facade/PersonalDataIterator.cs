// Stand-in for the facade's walk over the stored clients, on a snapshot of the store.
using System;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public class PersonalDataIterator : IPersonalDataIterator
	{
		private readonly IPersonalData[] _all;
		private int _position;

		public PersonalDataIterator(IPersonalData[] all)
		{
			_all = all;
		}

		public IPersonalData[] GetAll()
		{
			_position = _all.Length;
			return (IPersonalData[])_all.Clone();
		}

		public IPersonalData[] GetNext(int count)
		{
			int n = Math.Max(0, Math.Min(count, _all.Length - _position));
			IPersonalData[] next = new IPersonalData[n];
			Array.Copy(_all, _position, next, 0, n);
			_position += n;
			return next;
		}
	}
}
