// Stand-in for the platform's screen fade: while the returned object lives, a dark half-transparent window covers the
// form's screen, so that a dialog shown over it stands out.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public sealed class ScreenFade : IDisposable
	{
		private readonly Form _shade;

		private ScreenFade(Control owner)
		{
			_shade = new Form();
			_shade.FormBorderStyle = FormBorderStyle.None;
			_shade.ShowInTaskbar = false;
			_shade.StartPosition = FormStartPosition.Manual;
			_shade.BackColor = Color.Black;
			_shade.Opacity = 0.4;
			Form form = owner != null ? owner.FindForm() : null;
			_shade.Bounds = form != null ? Screen.FromControl(form).Bounds : Screen.PrimaryScreen.Bounds;
			_shade.Show(form);
		}

		/// <summary>Fades the screen of owner until the result is disposed.</summary>
		public static ScreenFade Show(Control owner)
		{
			return new ScreenFade(owner);
		}

		public void Dispose()
		{
			_shade.Close();
			_shade.Dispose();
		}
	}
}
