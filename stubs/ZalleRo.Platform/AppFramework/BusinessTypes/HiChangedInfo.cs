// Stand-in for the platform's change of the selected instruments: the product data before and after, per side.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class HiChangedInfo
	{
		public IHiSelectionInfo[] before = new IHiSelectionInfo[2];
		public IHiSelectionInfo[] after = new IHiSelectionInfo[2];
	}
}
