// Stand-in for the platform's date formats of a remote control display.
namespace ZalleRo.AppPlatform.IAcP.Features
{
	public enum DateDisplayMode
	{
		DayMonthYear,
		MonthDayYear,
	}
}
