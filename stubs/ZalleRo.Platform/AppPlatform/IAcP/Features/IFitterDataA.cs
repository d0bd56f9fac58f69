// Stand-in for the platform's fitter contact settings of an accessory.
namespace ZalleRo.AppPlatform.IAcP.Features
{
	public interface IFitterDataA
	{
		string FitterName { get; set; }
		string FitterPhone { get; set; }
		string FitterAddress1 { get; set; }
		string FitterAddress2 { get; set; }
	}
}
