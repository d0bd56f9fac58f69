// Stand-in for the sound scenes' picture viewer: knows the open picture window and announces a window before it shows.
using System;
using System.Drawing;

namespace ZalleRo.FittingApp.SoundScenes
{
	public class Viewer
	{
		private Viewer()
		{
		}

		public static Viewer Instance { get; } = new Viewer();

		/// <summary>Raised before a picture window shows; CurrentForm is that window.</summary>
		public event EventHandler BeforeShowing;

		/// <summary>Where a picture window opens.</summary>
		public Rectangle DefaultPrimaryWindowRectangle { get; set; }

		/// <summary>The open picture window, null when none is open.</summary>
		public ImageDialog CurrentForm { get; private set; }

		internal void OnShowing(ImageDialog dialog)
		{
			CurrentForm = dialog;
			if (!DefaultPrimaryWindowRectangle.IsEmpty)
				dialog.Bounds = DefaultPrimaryWindowRectangle;
			BeforeShowing?.Invoke(this, EventArgs.Empty);
		}

		internal void OnClosed(ImageDialog dialog)
		{
			if (CurrentForm == dialog)
				CurrentForm = null;
		}
	}
}
