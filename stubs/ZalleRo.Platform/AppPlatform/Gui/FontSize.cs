// Stand-in for the platform's font sizes of the platform's controls.
namespace ZalleRo.AppPlatform.Gui
{
	public enum FontSize
	{
		Default,
		Tiny,
		Smallest,
		Smaller,
		Small,
		Normal1,
		Normal10pt,
		FS_10,
		Label2,
		FontStyle1,
		Medium,
		MediumPlus,
		Sizeb,
		Large,
		Heading2,
		Big,
		Huge,
		Font8SemiBold,
		Font10SemiBold,
		Font11SemiBold,
		Font12SemiBold,
		Font14,
	}
}
