// Stand-in for the platform's array of integer values of an instrument parameter.
using System.Collections;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface IIntArray : IEnumerable
	{
		int Count { get; }
		int this[int index] { get; set; }
		bool Contains(int value);
	}
}
