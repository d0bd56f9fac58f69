// Stand-in for the platform's user control that scales itself to the screen's DPI; arrow keys move the focus among the
// active control's neighbours, as WinForms on Windows does.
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

		/// <summary>
		/// An arrow key selects the next control in the active control's parent, as .NET does; Mono looks among this
		/// control's own children only and, finding none, its containers move the focus out of the screen.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			Keys key = keyData & Keys.KeyCode;
			if ((keyData & (Keys.Alt | Keys.Control)) == Keys.None && ActiveControl != null && ActiveControl.Parent != null
				&& (key == Keys.Left || key == Keys.Right || key == Keys.Up || key == Keys.Down)
				&& ActiveControl.Parent.SelectNextControl(ActiveControl, key == Keys.Right || key == Keys.Down, false, false, true))
				return true;
			return base.ProcessDialogKey(keyData);
		}
	}
}
