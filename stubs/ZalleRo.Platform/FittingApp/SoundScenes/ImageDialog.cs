// Stand-in for the sound scenes' picture window: a form that shows the scene picture and can be given an owner window.
using System;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.SoundScenes
{
	public class ImageDialog : Form
	{
		private IWin32Window _owner;

		public ImageDialog()
		{
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			BackgroundImageLayout = ImageLayout.Zoom;
		}

		public IWin32Window GetOwner() => _owner;

		/// <summary>Sets the owner; a form owner also keeps the window above it.</summary>
		public void SetOwner(IWin32Window owner)
		{
			_owner = owner;
			Owner = owner as Form ?? (owner as Control)?.FindForm();
		}

		protected override void OnShown(EventArgs e)
		{
			Viewer.Instance.OnShowing(this);
			base.OnShown(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			Viewer.Instance.OnClosed(this);
			base.OnFormClosed(e);
		}
	}
}
