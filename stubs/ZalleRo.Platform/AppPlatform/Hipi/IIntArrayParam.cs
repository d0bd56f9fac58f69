// Stand-in for the platform's parameter holding a list of integers (serial numbers).
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Hipi
{
	public interface IIntArrayParam
	{
		IIntArray Value { get; }
		IArrayValueRange DynamicRange { get; }
	}
}
