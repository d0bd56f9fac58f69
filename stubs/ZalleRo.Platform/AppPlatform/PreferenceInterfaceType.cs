// Stand-in for the platform's kinds of preference editor.
namespace ZalleRo.AppPlatform
{
	public enum PreferenceInterfaceType
	{
		Boolean,
		Enumeration,
		EnumerationArray,
		Range
	}
}
