// Stand-in for the platform's date and time settings of an accessory.
namespace ZalleRo.AppPlatform.IAcP.Features
{
	public interface IDateTimeA
	{
		DateDisplayMode DateDisplayMode { get; set; }
		TimeDisplayMode TimeDisplayMode { get; set; }
	}
}
