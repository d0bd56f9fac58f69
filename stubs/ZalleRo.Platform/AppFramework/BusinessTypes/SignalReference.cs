// Stand-in for the framework's reference point of displayed output curves.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum SignalReference
	{
		Artificial,
		Coupler,
		EarCanal
	}
}
