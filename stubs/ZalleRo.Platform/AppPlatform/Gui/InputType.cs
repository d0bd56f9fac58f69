// Stand-in for the platform's kinds of input a text box accepts.
namespace ZalleRo.AppPlatform.Gui
{
	public enum InputType
	{
		Text,
		Integer,
	}
}
