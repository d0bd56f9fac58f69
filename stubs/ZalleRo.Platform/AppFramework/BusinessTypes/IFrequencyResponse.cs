// Stand-in for the platform's frequency response (levels over frequencies).
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface IFrequencyResponse : ITwoAssociationArray
	{
	}
}
