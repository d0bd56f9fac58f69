/*
 * Shows a single busy dialog with a text message and optional left and right animations loaded
 * from a resource library. The static _instance holds the current dialog, and each Show call first
 * closes the previous one. On construction the dialog records the focus and the cursor, and it
 * shows the wait cursor. ShowInternal assigns the owner, the animations and the text, then shows
 * the form. OnLoad disables the owner, fits the width to the content and centres the form, and
 * OnClosed enables the owner again. Callers end the message through the static Close, which
 * disposes the dialog so that Dispose can restore the cursor and the focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ZalleRo.AppPlatform.Gui;


namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// A form-based "busy" message.
	/// </summary>
	public class BusyMessage : System.Windows.Forms.Form {
		private System.Windows.Forms.Label label;
		private AnimationControl animationControlLeft;
		private AnimationControl animationControlRight;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The dialog currently shown, or null when there is none; SetMesssage throws while it is
		/// null.
		/// </summary>
		private static BusyMessage _instance = null;
		private Cursor _prevCursor;
		/// <summary>
		/// Set in OnClosed so that Dispose does not close the form a second time or restore the
		/// cursor and focus twice.
		/// </summary>
		private bool _closed;
		private IntPtr _prevFocus;
		/// <summary>
		/// Only ShowClientScreenMessage passes true. When it is false,
		/// GuiTools.ProcessPendingMessages is called after construction, after showing, after each
		/// text change, and with true during disposal.
		/// </summary>
		private bool _allowMessages;

		/// <summary>
		/// Each value is handed to an animation control as its ResourceId. Several names share one
		/// id, and None (-1) marks an empty slot for SizeToFitText.
		/// </summary>
		public enum Animation {
			CommLeft        = 104,
			SideLeft        = CommLeft,
			hiSearchHiSign  = CommLeft,
			CommRight       = 105,
			SideRight       = CommRight,
			hiSearchHiSignRight = CommRight,
			SaveLeft        = 106,
			SaveRight       = 107,
			BusyLeft        = 108,
			BusyRight       = 109,
			Printing        = 110,
			Speaker2Right   = 111,
			SpeakerLeft     = 112,
			SpeakerRight    = 113,
			Speaker1Left    = 114,
			Speaker2Left    = 115,
			Speaker1Right   = 116,
			CommAccessory   = 117,
			FlyingPages     = 118,
			None            = -1
		}

		private BusyMessage(bool allowMessages) {
			_allowMessages = allowMessages;
			// The focus is taken before anything is shown, so Dispose can return it to the window
			// that had it.
			_prevFocus = MainFrame.Instance.GetFocus();
			if (!_allowMessages) {
				GuiTools.ProcessPendingMessages(false);
			}
			_prevCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Font = GuiTools.GetGuiFont();

			//
			// Animation setup
			//
			animationControlLeft.Transparent = true;
			animationControlLeft.AVIFileType = AVIFileType.AVI;
			animationControlLeft.FileName = "IpfgAnimationResources.dll";
			
			animationControlRight.Transparent = true;
			animationControlRight.AVIFileType = AVIFileType.AVI;
			animationControlRight.FileName = "IpfgAnimationResources.dll";
		}

		public static BusyMessage ShowClientScreenMessage(string message) {
			Close();
			_instance = new BusyMessage(true);
			_instance.ShowInternal(message, BusyMessage.Animation.None, BusyMessage.Animation.None);
			return _instance;
		}

		public static BusyMessage Show(string message) {
			return Show(message, BusyMessage.Animation.None, BusyMessage.Animation.None);
		}
		/// <summary>
		/// BusyLeft, CommLeft and SaveLeft go to the right-hand slot, and any other value goes to
		/// the left-hand slot. SideLeft and hiSearchHiSign equal CommLeft, so they also land on the
		/// right. For example, Show("Saving", Animation.SaveLeft) leaves the left slot empty.
		/// </summary>
		public static BusyMessage Show(string message, BusyMessage.Animation animation) {
			switch (animation) {
				case BusyMessage.Animation.BusyLeft:
				case BusyMessage.Animation.CommLeft:
				case BusyMessage.Animation.SaveLeft:
					return Show(message, BusyMessage.Animation.None, animation);
				default:
					return Show(message, animation, Animation.None);
			}
		}
		public static BusyMessage Show(string message, BusyMessage.Animation[] animations) {
			// Element 0 is the left animation and element 1 the right one. An array shorter than
			// two elements throws IndexOutOfRangeException.
			return Show(message, animations[0], animations[1]);
		}
		public static BusyMessage Show(string message, BusyMessage.Animation leftAnimation, BusyMessage.Animation rightAnimation) {
			Close();
			_instance = new BusyMessage(false);
			_instance.ShowInternal(message, leftAnimation, rightAnimation);
			return _instance;
		}

		public static void SetMesssage(string message, bool autosize) {
			if (_instance == null) {
				throw new Exception("BusyMessage.SetMessage: No message instance found");
			}
			_instance.SetMessageInternal(message, autosize);
		}

		/// <summary>
		/// Hides Form.Close with a static method. Disposing the instance closes the form and
		/// restores its saved state.
		/// </summary>
		public static new void Close() {
			if (_instance != null) {
				_instance.Dispose();
				_instance = null;
			}
		}

		private void SetMessageInternal(string message, bool autosize) {
			label.Text = message;
			if (autosize) {
				SizeToFitText();
			}
			Refresh();
			if (!_allowMessages) {
				GuiTools.ProcessPendingMessages(false);
			}
			Cursor.Current = Cursors.WaitCursor;
		}

		// --------------------------------------------------------------
		private void ShowInternal(string message, BusyMessage.Animation leftAnimation, BusyMessage.Animation rightAnimation) {
			MainFrame.SetOwner(this, MainFrame.ActiveWindow);
			
			// The cast turns None into -1, which SizeToFitText reads as no animation.
			animationControlLeft.ResourceId = (int)leftAnimation;
			animationControlRight.ResourceId = (int)rightAnimation;
			
			label.Text = message;

			Show();
			Refresh();
			
			if (!_allowMessages) {
				GuiTools.ProcessPendingMessages(false);
			}
			Cursor.Current = Cursors.WaitCursor;
		}

		//
		// Size to fit the text within the label
		//
		private void SizeToFitText() {
			// The layout runs left to right from an 8 px margin. Take two 50 px animations and a
			// label width of 120: the left animation sits at 8, so the next position is 72; the
			// label sits at 72, so the next is 206; the right animation sits at 206, so the next
			// is 256. Adding the 8 px margin gives 264 plus the border.
			int labelTextWidth = 0;
			using (Graphics g = CreateGraphics()) {
				labelTextWidth = g.MeasureString(label.Text, Font, label.Width).ToSize().Width + 4;
			}

			int borderWidth = Width - ClientRectangle.Width;

			int newWidth = 8;		// margine
			if (animationControlLeft.ResourceId != -1) {
				animationControlLeft.Location = new Point(newWidth, 8);
				newWidth += animationControlLeft.Width + 4 + 10;
			} else if (animationControlRight.ResourceId == -1) {
				animationControlLeft.Visible = false;
				animationControlLeft.Location = new Point(newWidth, 8);
				newWidth += animationControlLeft.Width + 4 + 10;
			} else {
				animationControlLeft.Visible = false;
				newWidth += 4;
			}

			label.Location = new Point(newWidth, 8);
			label.Width = labelTextWidth;
			newWidth += label.Width + 4 + 10;

			if (animationControlRight.ResourceId != -1) {
				animationControlRight.Location = new Point(newWidth, 8);
				newWidth += animationControlRight.Width;
			} else {
				animationControlRight.Visible = false;
				newWidth += 4;
			}
			newWidth += 8;              // margine

			Width = newWidth + borderWidth;
			// The text is centred only when an animation shows on each side; otherwise it is
			// left-aligned.
			if (animationControlLeft.Visible && animationControlRight.Visible) {
				label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			} else {
				label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			}
		}

		protected override void OnLoad(EventArgs e) {
			MainFrame.EnableOwner(this, false);
			base.OnLoad (e);
			// Sizing happens here because ShowInternal has already set the animation ids before
			// calling Show.
			SizeToFitText();
			DesktopBounds = GuiTools.CenterRectangle(DesktopBounds, MainFrame.Instance.DesktopClientBounds);
		}
	
		protected override void OnClosed(EventArgs e) {
			base.OnClosed (e);
			MainFrame.EnableOwner(this, true);
			_closed = true;
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint (e);
			// An animation control that failed to open its resource is replaced by the system
			// Information icon, centred in that control's bounds.
			if (!animationControlLeft.IsOpen) {
				// The resource wasn't found so draw a default icon.
				Icon sysIcon = SystemIcons.Information;
				e.Graphics.DrawIcon(sysIcon, animationControlLeft.Left + (animationControlLeft.Width - sysIcon.Width)/2, animationControlLeft.Top + (animationControlLeft.Height - sysIcon.Height)/2);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				// The form is closed first, then pending messages are processed, and only then are
				// the cursor and focus restored.
				if (!_closed) {
					base.Close();
					if (!_allowMessages) {
						GuiTools.ProcessPendingMessages(true);
					}
					Cursor.Current = _prevCursor;
					MainFrame.Instance.SetFocus(_prevFocus);
				}
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.animationControlLeft = new ZalleRo.AppPlatform.Gui.AnimationControl();
			this.label = new System.Windows.Forms.Label();
			this.animationControlRight = new ZalleRo.AppPlatform.Gui.AnimationControl();
			this.SuspendLayout();
			// 
			// animationControlLeft
			// 
			this.animationControlLeft.FileName = null;
			this.animationControlLeft.Location = new System.Drawing.Point(8, 8);
			this.animationControlLeft.Name = "animationControlLeft";
			this.animationControlLeft.Size = new System.Drawing.Size(50, 50);
			this.animationControlLeft.TabIndex = 0;
			this.animationControlLeft.TabStop = false;
			// 
			// label
			// 
			this.label.Location = new System.Drawing.Point(72, 8);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(199, 52);
			this.label.TabIndex = 1;
			this.label.Text = "Message";
			this.label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// animationControlRight
			// 
			this.animationControlRight.FileName = null;
			this.animationControlRight.Location = new System.Drawing.Point(289, 8);
			this.animationControlRight.Name = "animationControlRight";
			this.animationControlRight.Size = new System.Drawing.Size(50, 50);
			this.animationControlRight.TabIndex = 2;
			this.animationControlRight.TabStop = false;
			// 
			// BusyMessage
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(353, 66);
			this.ControlBox = false;
			this.Controls.Add(this.animationControlRight);
			this.Controls.Add(this.label);
			this.Controls.Add(this.animationControlLeft);
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BusyMessage";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
