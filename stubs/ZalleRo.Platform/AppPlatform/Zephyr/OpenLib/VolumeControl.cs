// Stand-in for the platform's volume control: a slider.
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Zephyr.OpenLib
{
	public class VolumeControl : UserControl
	{
		public VolumeControl()
		{
			Slider = new ColorSlider { Dock = DockStyle.Fill, Maximum = 100 };
			Controls.Add(Slider);
		}

		public ColorSlider Slider { get; }
	}
}
