// Stand-in for the platform's product categories of hearing instruments.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum HiCategory
	{
		Standard,
		Premium,
		GranadaDB
	}
}
