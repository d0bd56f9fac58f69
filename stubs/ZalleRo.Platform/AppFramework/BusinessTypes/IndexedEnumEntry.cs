// Stand-in for the platform's entry of an indexed enumeration array: its position and value.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class IndexedEnumEntry
	{
		public IndexedEnumEntry(int index, string value)
		{
			Index = index;
			Value = value;
		}

		public int Index { get; private set; }
		public string Value { get; private set; }
	}
}
