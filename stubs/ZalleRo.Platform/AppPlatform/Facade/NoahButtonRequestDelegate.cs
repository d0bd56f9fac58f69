// Stand-in for the request to Noah to press one of its buttons.
namespace ZalleRo.AppPlatform.Facade
{
	public delegate void NoahButtonRequestDelegate(NoahButtonRequestArgs args);
}
