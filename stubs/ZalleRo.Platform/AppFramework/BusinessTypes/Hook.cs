// Stand-in for the platform's hooks of a behind-the-ear instrument.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum Hook
	{
		n = 0,
		NotAvailable,
		NotApplicable,
		LockIn2,
		OpenEar,
		SlimTube,
	}
}
