// Stand-in for the platform's curtain: a borderless window that covers a control with its last
// picture while the page below changes, then fades out.
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.GuiFramework
{
	public class CurtainForm : Form
	{
		private const double FadeStep = 0.2;
		private readonly Timer _fadeTimer = new Timer();

		public CurtainForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			BackgroundImageLayout = ImageLayout.None;
			_fadeTimer.Interval = 30;
			_fadeTimer.Tick += FadeTimer_Tick;
		}

		/// <summary>The curtain never takes the focus from the window it covers.</summary>
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		/// <summary>Makes the window that owns the curtain the owner of the curtain.</summary>
		public void SetOwner(IWin32Window owner)
		{
			Form ownerForm = owner != null ? Control.FromHandle(owner.Handle) as Form : null;
			if (ownerForm != null && ownerForm != this)
				Owner = ownerForm;
		}

		/// <summary>Covers the control with its current picture.</summary>
		public void Show(Control control)
		{
			if (control == null || control.IsDisposed || !control.IsHandleCreated || control.Width <= 0 || control.Height <= 0)
				return;
			_fadeTimer.Stop();
			Bitmap picture = new Bitmap(control.Width, control.Height);
			control.DrawToBitmap(picture, new Rectangle(Point.Empty, control.Size));
			Image old = BackgroundImage;
			BackgroundImage = picture;
			if (old != null)
				old.Dispose();
			Bounds = control.RectangleToScreen(control.ClientRectangle);
			Opacity = 1.0;
			if (!Visible)
				base.Show();
			Update();
		}

		/// <summary>Fades the curtain out and hides it.</summary>
		public void Fade()
		{
			if (Visible)
				_fadeTimer.Start();
		}

		private void FadeTimer_Tick(object sender, System.EventArgs e)
		{
			if (Opacity > FadeStep)
			{
				Opacity -= FadeStep;
				return;
			}
			_fadeTimer.Stop();
			Hide();
			Opacity = 1.0;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_fadeTimer.Dispose();
				if (BackgroundImage != null)
					BackgroundImage.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
