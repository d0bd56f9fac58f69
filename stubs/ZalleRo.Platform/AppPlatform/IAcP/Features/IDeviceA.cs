// Stand-in for the platform's device identity settings of an accessory.
using ZalleRo.AppPlatform.TypedParam;

namespace ZalleRo.AppPlatform.IAcP.Features
{
	public interface IDeviceA
	{
		IStringParam SerialNumberCustomParam { get; }
	}
}
