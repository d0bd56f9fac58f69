// Stand-in for the platform's float control: a small borderless window of its own, owned by a control, that shows a text.
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class FloatControl : Form
	{
		private readonly IWin32Window _owner;

		public FloatControl(IWin32Window owner)
		{
			_owner = owner;
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		/// <summary>Shows the window at its bounds without taking the focus.</summary>
		public void ShowFloating()
		{
			Control owner = _owner as Control;
			Form ownerForm = owner != null ? owner.FindForm() : null;
			if (ownerForm != null && ownerForm != this) Owner = ownerForm;
			Show();
		}

		protected override void OnTextChanged(System.EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Width - 1, Height - 1);
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
		}
	}
}
