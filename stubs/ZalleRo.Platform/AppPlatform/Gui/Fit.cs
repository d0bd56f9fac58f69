// Stand-in for the platform's way a text display sizes its text to its area.
namespace ZalleRo.AppPlatform.Gui
{
	public enum Fit
	{
		/// <summary>The text keeps the control's font.</summary>
		None,
		/// <summary>The font is sized so that the text fills the area in width and height.</summary>
		Both,
	}
}
