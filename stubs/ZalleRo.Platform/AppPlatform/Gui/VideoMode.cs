// Stand-in for the platform's screen resolution switch. The display driver is the Windows host's; here the
// current mode is the primary screen's and a mode can be "changed to" only when the screen already has it.
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class VideoMode
	{
		public enum ChangeResult
		{
			OK,
			BadMode,
			Failed,
		}

		public VideoMode(int width, int height)
		{
			Width = width;
			Height = height;
		}

		public int Width { get; private set; }

		public int Height { get; private set; }

		/// <summary>The resolution of the primary screen.</summary>
		public static VideoMode Current
		{
			get
			{
				Screen screen = Screen.PrimaryScreen;
				return screen != null ? new VideoMode(screen.Bounds.Width, screen.Bounds.Height) : new VideoMode(0, 0);
			}
		}

		public static ChangeResult CanChange(VideoMode mode)
		{
			VideoMode current = Current;
			return mode.Width == current.Width && mode.Height == current.Height ? ChangeResult.OK : ChangeResult.BadMode;
		}

		public static ChangeResult ChangePermanently(VideoMode mode)
		{
			return CanChange(mode);
		}

		public static ChangeResult ChangeTemporarily(VideoMode mode)
		{
			return CanChange(mode);
		}

		/// <summary>Goes back to the mode stored for the screen, which is the one it has.</summary>
		public static ChangeResult RevertToDefault()
		{
			return ChangeResult.OK;
		}
	}
}
