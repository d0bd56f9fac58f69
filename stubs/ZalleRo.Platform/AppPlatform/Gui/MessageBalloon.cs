// Stand-in for the platform's message balloon: a balloon tool tip with title, icon and text that points at its parent control.
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class MessageBalloon : ToolTip
	{
		private Control _parent;
		private string _text = "";
		private int _timeout = 5000;
		private BalloonAlignment _align = BalloonAlignment.BottomLeft;

		public MessageBalloon()
		{
			IsBalloon = true;
		}

		/// <summary>The control the balloon points at.</summary>
		public Control Parent
		{
			get { return _parent; }
			set { _parent = value; }
		}

		public string Text
		{
			get { return _text; }
			set { _text = value ?? ""; }
		}

		public string Title
		{
			get { return ToolTipTitle; }
			set { ToolTipTitle = value ?? ""; }
		}

		public ToolTipIcon TitleIcon
		{
			get { return ToolTipIcon; }
			set { ToolTipIcon = value; }
		}

		/// <summary>Milliseconds until the balloon closes.</summary>
		public int Timeout
		{
			get { return _timeout; }
			set { _timeout = value; }
		}

		public BalloonAlignment Align
		{
			get { return _align; }
			set { _align = value; }
		}

		public void Show()
		{
			if (_parent == null || !_parent.IsHandleCreated) return;
			Point at;
			switch (_align)
			{
				case BalloonAlignment.BottomCenter:
					at = new Point(_parent.Width / 2, _parent.Height);
					break;
				case BalloonAlignment.RightBottomPointBottomLeft:
					at = new Point(_parent.Width, _parent.Height);
					break;
				default:
					at = new Point(0, _parent.Height);
					break;
			}
			Show(_text, _parent, at, _timeout);
		}

		public void Hide()
		{
			if (_parent != null) Hide(_parent);
		}
	}
}
