// Stand-in for the platform's range of the elements of an indexed enumeration array.
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class IndexedEnumElementRange
	{
		public IndexedEnumElementRange(IEnumValueRange valueValueRange, int maxCount)
		{
			ValueValueRange = valueValueRange;
			MaxCount = maxCount;
		}

		public IEnumValueRange ValueValueRange { get; private set; }
		public int MaxCount { get; private set; }
	}
}
