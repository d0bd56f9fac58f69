// Stand-in for the platform's program item (a hearing program's kind).
namespace ZalleRo.AppFramework.BusinessTypes
{
	public partial interface IProgramItem
	{
	}
}
