// Stand-in for the platform's calendar date editor: a date picker that opens as a calendar.
namespace ZalleRo.AppPlatform.Gui
{
	public class DateEditCalendar : DateTimePicker
	{
	}
}
