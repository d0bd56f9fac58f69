// Stand-in for the platform's tubes.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum Tube
	{
		n = 0,
		NotAvailable,
		STD,
		Slim,
		SlimVent,
		UserDefined,
	}
}
