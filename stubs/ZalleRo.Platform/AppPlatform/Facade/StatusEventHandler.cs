// Stand-in for the platform's handler of status events.
namespace ZalleRo.AppPlatform.Facade
{
	public delegate void StatusEventHandler(object sender, StatusEventArgs e);
}
