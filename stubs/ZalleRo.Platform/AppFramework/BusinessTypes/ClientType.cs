// Stand-in for the platform's client categories used by the fitting rationale.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum ClientType
	{
		Adult,
		Child,
		Teen,
		Baby
	}
}
