// Stand-in for the platform's colored volume slider.
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Zephyr.OpenLib
{
	public class ColorSlider : TrackBar
	{
		public ColorSlider()
		{
			TickStyle = TickStyle.None;
		}
	}
}
