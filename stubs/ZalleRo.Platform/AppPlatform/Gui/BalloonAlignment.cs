// Stand-in for the platform's positions of a message balloon relative to its parent control.
namespace ZalleRo.AppPlatform.Gui
{
	public enum BalloonAlignment
	{
		BottomLeft,
		BottomCenter,
		RightBottomPointBottomLeft,
	}
}
