// Stand-in for the platform's maximum power output curve (levels over frequencies).
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class MpoCurve : FrequencyResponse
	{
		public MpoCurve(int count) : base(count)
		{
		}
	}
}
