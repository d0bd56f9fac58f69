// Stand-in for the platform's product data of one hearing instrument model.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public partial interface IHiSelectionInfo
	{
		string ProductID { get; }
		string HIID { get; }
		string ModelName { get; }
		FamilyInfo Family { get; }
		Style Style { get; }
	}
}
