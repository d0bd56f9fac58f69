// Stand-in for the platform's message box: shows a WinForms message box, returns the button pressed and tells AfterShow;
// ShowModeless opens a small window with an icon and a text that stays until it is closed.
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class MsgBox : Form
	{
		/// <summary>Raised when a message box has been shown and answered; the sender is its owner.</summary>
		public static event MsgBoxHandler AfterShow;

		/// <summary>While set, no box is shown: each is answered at once with its default button.</summary>
		public static bool AutoExporting { get; set; }

		/// <summary>The owner of boxes shown without one.</summary>
		public static IWin32Window MainAppWindow { get; set; }

		public static DialogResult Show(string text)
		{
			return Show(null, text, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, false);
		}

		public static DialogResult Show(string text, string caption)
		{
			return Show(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, false);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
		{
			return Show(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, false);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return Show(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0, false);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			return Show(null, text, caption, buttons, icon, defaultButton, 0, false);
		}

		public static DialogResult Show(IWin32Window owner, string text)
		{
			return Show(owner, text, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, false);
		}

		public static DialogResult Show(IWin32Window owner, string text, string caption)
		{
			return Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, false);
		}

		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
		{
			return Show(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, false);
		}

		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0, false);
		}

		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			return Show(owner, text, caption, buttons, icon, defaultButton, 0, false);
		}

		/// <summary>Shows the box; topMost puts it above every window when it has no owner.</summary>
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options, bool topMost)
		{
			DialogResult result;
			if (owner == null) owner = MainAppWindow;
			if (AutoExporting)
			{
				result = DefaultAnswer(buttons, defaultButton);
			}
			else if (owner == null && topMost)
			{
				using (Form top = new Form())
				{
					top.TopMost = true;
					top.ShowInTaskbar = false;
					result = MessageBox.Show(top, text, caption, buttons, icon, defaultButton, options);
				}
			}
			else if (owner != null)
			{
				result = MessageBox.Show(owner, text, caption, buttons, icon, defaultButton, options);
			}
			else
			{
				result = MessageBox.Show(text, caption, buttons, icon, defaultButton, options);
			}
			MsgBoxHandler handler = AfterShow;
			if (handler != null) handler(owner, new MsgBoxArgs(text, caption, result));
			return result;
		}

		private static DialogResult DefaultAnswer(MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
		{
			DialogResult[] answers;
			switch (buttons)
			{
				case MessageBoxButtons.OKCancel: answers = new[] { DialogResult.OK, DialogResult.Cancel }; break;
				case MessageBoxButtons.AbortRetryIgnore: answers = new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }; break;
				case MessageBoxButtons.YesNoCancel: answers = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }; break;
				case MessageBoxButtons.YesNo: answers = new[] { DialogResult.Yes, DialogResult.No }; break;
				case MessageBoxButtons.RetryCancel: answers = new[] { DialogResult.Retry, DialogResult.Cancel }; break;
				default: answers = new[] { DialogResult.OK }; break;
			}
			int index = defaultButton == MessageBoxDefaultButton.Button3 ? 2 : defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0;
			return answers[System.Math.Min(index, answers.Length - 1)];
		}

		/// <summary>Opens a window with the icon and the text that stays until Close is called.</summary>
		public static MsgBox ShowModeless(IWin32Window owner, string text, Icon icon)
		{
			MsgBox box = new MsgBox(text, icon);
			box.Show(owner);
			box.Refresh();
			return box;
		}

		private MsgBox(string text, Icon icon)
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			PictureBox picture = new PictureBox();
			picture.Image = icon != null ? icon.ToBitmap() : null;
			picture.SetBounds(12, 12, 32, 32);
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			label.Text = text;
			label.AutoSize = true;
			label.MaximumSize = new Size(400, 0);
			label.Location = new Point(56, 12);
			Controls.Add(picture);
			Controls.Add(label);
			ClientSize = new Size(System.Math.Max(200, 68 + label.PreferredSize.Width), System.Math.Max(56, 24 + label.PreferredSize.Height));
		}
	}
}
