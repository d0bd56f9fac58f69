// Stand-in for the platform's user control that scales itself to the screen's DPI.
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.GuiFramework
{
	public class ScalableUserControl : UserControl
	{
		private const float DesignDpi = 96f;

		public ScalableUserControl()
		{
			AutoScaleMode = AutoScaleMode.None;
		}

		/// <summary>Scales the control from the design DPI (96) to the DPI of the screen.</summary>
		public static void ApplyAutoScaling(Control control)
		{
			float dpi;
			using (Graphics g = control.CreateGraphics())
			{
				dpi = g.DpiX;
			}
			if (dpi > 0 && dpi != DesignDpi)
			{
				float factor = dpi / DesignDpi;
				control.Scale(new SizeF(factor, factor));
			}
		}

		protected void ApplyAutoScaling()
		{
			ApplyAutoScaling(this);
		}
	}
}
