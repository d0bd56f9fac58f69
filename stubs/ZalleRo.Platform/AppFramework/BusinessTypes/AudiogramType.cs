// Stand-in for the platform's choice of audiogram that a calculation uses.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum AudiogramType
	{
		None,
		Audiogram,
		AC,
		InSitu
	}
}
