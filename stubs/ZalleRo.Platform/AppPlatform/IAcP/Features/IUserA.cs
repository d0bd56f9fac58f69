// Stand-in for the platform's end user settings of an accessory.
using ZalleRo.AppPlatform.TypedParam;

namespace ZalleRo.AppPlatform.IAcP.Features
{
	public interface IUserA
	{
		string EndUserName { get; }
		IStringParam EndUserNameParam { get; }
		void SetEndUserName(string name);
	}
}
