// Stand-in for the platform's array of enumeration values of an instrument parameter.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface IIndexedEnumArray
	{
		int Count { get; }
		IndexedEnumEntry this[int position] { get; }
		void Add(int index, string value);
		void RemoveAt(int position);
	}
}
