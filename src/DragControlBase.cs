/*
 * Base user control for draggable items. It keeps selection, marking, hover and drop-target flags
 * in one ControlState bit set, repaints when they change, derives background and highlight colors
 * from them, and raises DragStart once a left-button press moves beyond the system drag rectangle.
 * A control given a master through InitMasterControl forwards every state read and write, and each
 * drag start, to that master, so a group of controls shares one state and one drag source. Hit
 * testing uses a GraphicsPath that is built lazily and rebuilt after a resize. A 100 ms timer
 * polls so that hover is cleared even when no leave event arrives.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Summary description for DragControlBase.
	/// </summary>
	public class DragControlBase : System.Windows.Forms.UserControl, IDragControl
	{
		#region event SelectionChanged
		/// <summary>
		/// Raised from OnStateChanged, and only when the Selected flag changes through a SetState
		/// call with notify set.
		/// </summary>
		public event System.EventHandler SelectionChanged = null;
		#endregion
		#region event DragStart
		/// <summary>
		/// Raised only on a control without a master, because drag starts from slaves are forwarded
		/// to the master.
		/// </summary>
		public event DragStartEventHandler DragStart = null;
		#endregion

		private System.Windows.Forms.Timer _timer;

		protected static readonly Color backgroundColor     = Color.FromArgb(250, 250, 248);
		protected static readonly Color hoverItemColor      = Color.FromArgb(229, 151, 0);
		protected static readonly Color dropTargetItemColor = Color.FromArgb(153, 204, 0);
		
		/// <summary>
		/// A null value means the shape must be rebuilt; the Path getter recreates it through
		/// InitGraphicsPath.
		/// </summary>
		protected System.Drawing.Drawing2D.GraphicsPath _path;

		/// <summary>
		/// Bit set of ControlState flags; it is used only while _masterControl is null.
		/// </summary>
		protected ControlState _state;
		/// <summary>
		/// When non-null, state and drag calls go to this control, and this control's own _state is
		/// ignored.
		/// </summary>
		protected DragControlBase _masterControl;

		/// <summary>
		/// Empty means no left-button press is pending; otherwise it is the client-coordinate box
		/// the pointer must leave to start a drag.
		/// </summary>
		private Rectangle _rectDragBoxFromMouseDown = Rectangle.Empty;

		private Cursor _cursorHandOpen;
		private Cursor _cursorHandClosed;

		/// <summary>
		/// This method is required for Windows.Forms Designer support.
		/// Do not change the method contents inside the source code editor. The Forms Designer might
		/// not be able to load this method if it was changed manually
		/// </summary>
		private System.ComponentModel.IContainer components;

		public DragControlBase()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			_cursorHandClosed = GuiTools.GetCursor("ImagesMisc.HandClosed.cur");
			_cursorHandOpen   = GuiTools.GetCursor("ImagesMisc.HandOpen.cur");

			// set double buffering to remove flickering on repaint (of grey appearance changes)
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		#region IDragControl Members

		/// <summary>
		/// Passing null makes the control use its own _state again.
		/// </summary>
		internal void InitMasterControl(DragControlBase masterCtrl)
		{
			_masterControl = masterCtrl;
		}
		#endregion

		[Browsable(false)]
		public System.Drawing.Bitmap AsBitmap
		{
			get
			{
				// A new bitmap is created on every access, so each caller gets its own snapshot.
				Bitmap bmp = new Bitmap(this.Width, this.Height);
				this.DrawToBitmap(bmp, new Rectangle(new Point(0,0), this.Size));
				return bmp;
			}
		}
		[Browsable(false)]
		public System.Drawing.Region BitmapRegion
		{
			get 
			{ 
				// A new Region is built from the current path on each access.
				return new Region(Path);
			}
		}
		[Browsable(false)]
		public Point ScreenLocation
		{
			get 
			{
				if (this.Parent != null)
				{
					// Location is relative to the parent's client area, so the parent does the
					// conversion; with no parent the result is Point.Empty.
					return this.Parent.PointToScreen(this.Location);
				}
				return Point.Empty;
			}
		}
		
		[Browsable(false)]
		private GraphicsPath Path
		{
			get
			{
				if (_path == null)
				{
					InitGraphicsPath();
				}
				return _path;
			}
			set
			{
				// Only assigning null disposes the current path; the getter then rebuilds it.
				if (_path != value)
				{
					if (value == null && _path != null)
					{
						_path.Dispose();
					}
					_path = value;
				}
			}
		}
		/// <summary>
		/// Subclasses override this to give a non-rectangular shape, and it must assign _path. The
		/// default covers the whole client rectangle.
		/// </summary>
		protected virtual void InitGraphicsPath()
		{
			_path = new GraphicsPath();
			_path.AddRectangle(new Rectangle(0, 0, this.Width, this.Height));
		}
		protected virtual bool Contains(Point pt)
		{
			// Expects client coordinates; this drives both hover and drag hit tests.
			return Path.IsVisible(pt);
		}
		
		#region State
		protected virtual void OnStateChanged(ControlState state, bool value)
		{
			if (state == ControlState.Selected && SelectionChanged != null)
			{
				SelectionChanged(this, new EventArgs());
			}
		}

		internal bool IsSelected
		{
			get { return GetState(ControlState.Selected); }
			// These setters pass notify false, so setting these properties never raises
			// SelectionChanged.
			set { SetState(ControlState.Selected, value, false); }
		}

		internal bool Marked
		{
			get { return GetState(ControlState.Marked); }
			set { SetState(ControlState.Marked, value, false); }
		}
        
        protected void SetState(ControlState state, bool value, bool notify)
        {
            if (_masterControl != null)
            {
                _masterControl.SetState(state, value, notify);
                return;
            }
            // Nothing happens if the flag already has this value or AllowStateChange refuses it.
            // Clearing MouseHover from Selected|MouseHover leaves Selected.
            if ((value != GetState(state)) && AllowStateChange(state, value))
            {
                if (value)
                {
                    _state |= state;
                }
                else
                {
                    _state &= ~state;
                }
                Invalidate(false);
                if ((state == ControlState.MouseHover) && IsDragPossible)
                {
                    // The open-hand cursor shows only while hovered over a control that allows
                    // dragging.
                    Cursor = value ? _cursorHandOpen : Cursors.Default;
                }
                if (notify)
                {
                    OnStateChanged(state, value);
                }
            }
        }
		protected bool GetState(ControlState state)
		{
			if (_masterControl != null)
			{
				return _masterControl.GetState(state);
			}
			// For a combined flag value, every bit must be set for this to return true.
			return (_state & state) == state;
		}

        /// <summary>
        /// Replaces the whole flag set with the given value, bypassing AllowStateChange,
        /// notification and the cursor update.
        /// </summary>
        internal void ResetState(ControlState state)
        {
            if (_masterControl != null)
            {
                _masterControl.ResetState(state);
                return;
            }
            if (_state != state)
            {
                _state = state;
                Invalidate(false);
            }
        }

		#endregion

        protected virtual string ObjectName
        {
            get { return this.ToString(); }
        }

		protected virtual bool AllowStateChange(ControlState state, bool value)
		{
			// Inside the shape, only setting hover is accepted and the polling timer is started.
			// Outside it, only clearing is accepted, so entering the bounding box but not the
			// shape sets no hover.
			if (state == ControlState.MouseHover)
			{
				if (MouseInside)
				{
					StartTimer();
					return value;
				}
		
				return !value;
			}
			return true;
		}
		protected virtual bool IsDragPossible
		{
			get
			{
				return true;
			}
		}

		#region Mouse Events
		protected bool MouseInside
		{
			get { return Contains(this.PointToClient(Control.MousePosition)); }
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter (e);
			SetState(ControlState.MouseHover, true, true);
		}
		
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			// The pointer can still be within the control's rectangle yet outside a
			// non-rectangular shape, so hover is cleared here as well as on leave.
			if (!MouseInside) 
			{
				SetState(ControlState.MouseHover, false, true);
			}
			else
			{
				Point cursorPosition = Cursor.Position;
				// The box is cleared before the drag starts, so one press starts at most one drag.
				if (_rectDragBoxFromMouseDown != Rectangle.Empty && !_rectDragBoxFromMouseDown.Contains(this.PointToClient(cursorPosition)))
				{
					// Proceed with the drag-and-drop, passing in the list item.                
					_rectDragBoxFromMouseDown = Rectangle.Empty;
					DoDragStart(cursorPosition);
				}
			}
		}

		protected void DoDragStart(Point cursorPosition)
		{
			if (_masterControl != null)
			{
				_masterControl.DoDragStart(cursorPosition);
				return;
			}

			// The offset is the cursor position relative to the control that raises the event, and
			// the bitmap and region are taken from that control.
			OnDragStart(new DragStartEventArgs(new Size(this.PointToClient(cursorPosition)), AsBitmap, BitmapRegion));
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
			SetState(ControlState.MouseHover, false, true);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick (e);
			// A click cancels any pending drag box and selects the control with notification.
			_rectDragBoxFromMouseDown = Rectangle.Empty;
			SetState(ControlState.Selected, true, true);
		}
		
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			if (e.Button == MouseButtons.Left)
			{
				Cursor.Current = _cursorHandClosed;
			
				// Remember the point where the mouse down occurred. 
				// The DragSize indicates the size that the mouse can move 
				// before a drag event should be started.                
				System.Drawing.Size dragSize = SystemInformation.DragSize;

				// Create a rectangle using the DragSize, with the mouse position being
				// at the center of the rectangle.
				_rectDragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2),
					e.Y - (dragSize.Height / 2)), dragSize);
			}
		}
		
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			// Releasing the button cancels the pending drag box.
			Cursor.Current = _cursorHandOpen;
			_rectDragBoxFromMouseDown = Rectangle.Empty;
		}

		#region DragEventHandler
		protected virtual void OnDragStart(DragStartEventArgs e)
		{
			if (_masterControl != null)
			{
				_masterControl.OnDragStart(e);
				return;
			}

			// A drag is raised only if IsDragPossible also allows it, even though the drag box was
			// armed.
			if (IsDragPossible && DragStart != null)
			{
				// Notifies the current drag source that a drag-and-drop operation is starting.
				DragStart(this, e);
			}
		}

		protected override void OnGiveFeedback(GiveFeedbackEventArgs e)
		{
			base.OnGiveFeedback (e);		

			// Sets a value indicating whether the drag source uses the default cursors provided by the GiveFeedback event.
			e.UseDefaultCursors = false;
			
			if ((e.Effect & DragDropEffects.Copy) == DragDropEffects.Copy)
			{
				Cursor.Current = _cursorHandClosed;
			}
			else if ((e.Effect & DragDropEffects.Move) == DragDropEffects.Move)
			{
				Cursor.Current = _cursorHandClosed;
			}
			else
			{
				Cursor.Current = _cursorHandClosed;
			}
		}
		#endregion
		#endregion Mouse Events

		#region Timer
		private void InitTimer()
		{
			_timer = new System.Windows.Forms.Timer();
			// The timer polls the pointer every 100 ms while hover is active.
			_timer.Interval = 100;
			_timer.Tick += new EventHandler(_timer_Tick);
		}
		
		private void StartTimer()
		{
			if (_timer == null)
			{
				InitTimer();
			}
			_timer.Start();
		}
		
		private void _timer_Tick(object sender, EventArgs e)
		{
			// Guards against a tick that arrives after the control has been disposed.
			if (!this.IsDisposed)
			{
				if (!MouseInside)
				{
					// Hover is cleared with notification and the drop target without it. The timer
					// stops until the next accepted hover starts it again.
					SetState(ControlState.MouseHover, false, true);
					SetState(ControlState.DropTarget, false, false);
					_timer.Stop();
				}
			}
		}
		#endregion Timer

		#region Color Calculation
		protected virtual Color ApplyState(Color color)
		{
			// Selected or marked controls keep the full color; all others get the
			// grayscale-enhanced shade by -65.
			if (GetState(ControlState.Selected) || GetState(ControlState.Marked))
			{
				return color;
			}
			return ZalleRo.AppPlatform.Gui.ColorCalculator.ToGrayscale(color, -65, ZalleRo.AppPlatform.Gui.ColorCalculator.Mode.Enhance);
		}

		protected Color BackgroudColor
		{
            get
            {
                if (this.Enabled)
                {
                    return ApplyState(backgroundColor);
                }
                // A disabled control is always LightGray, whatever its state.
                return Color.LightGray;
            }
		}
		protected Color HighlightColor
		{
			get 
			{
				// The order gives the priority: disabled gives Empty, then drop target (green),
				// then hover (orange), otherwise Transparent.
				if (!this.Enabled)
				{
					return Color.Empty;
				}
                if (GetState(ControlState.DropTarget))
                {
                    return dropTargetItemColor;
                }
				if (GetState(ControlState.MouseHover))
				{
					return hoverItemColor;
				}
				return Color.Transparent;
			}
		}
		#endregion

		#region Events & Methods

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);

			// Setting Path to null disposes the old path; the next access rebuilds it at the new
			// size.
			Path = null;		// to rebuild graphicsPath
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// DragControlBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "DragControlBase";
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}

	/// <summary>
	/// Carries the drag snapshot to DragStart handlers. The image and region are stored as passed,
	/// so the handler receives the instances created by DragControlBase.
	/// </summary>
	public class DragStartEventArgs : EventArgs
	{
		private Image _image;
		private Region _region;
		/// <summary>
		/// The cursor position within the dragged control, as a size, used to keep the grab point
		/// under the cursor.
		/// </summary>
		private Size _offset = Size.Empty;

		public DragStartEventArgs(Size offset, Image image, Region region)
		{
			_offset = offset;
			_image = image;
			_region = region;
		}

		#region public Properties
		public Size Offset
		{
			get { return _offset; }
		}
		public System.Drawing.Image Image
		{
			get { return _image; }
		}
		public System.Drawing.Region Region
		{
			get { return _region; }
		}
		#endregion
	}
}
