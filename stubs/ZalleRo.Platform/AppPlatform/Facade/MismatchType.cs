// Stand-in for the platform's kinds of difference between the fitting and what an instrument holds.
namespace ZalleRo.AppPlatform.Facade
{
	public enum MismatchType
	{
		VALUE,
		PROGRAM_TYPE,
		AUDIBILITY,
		FREQUENCY_LOWER,
		FREQUENCY_UPPER,
	}
}
