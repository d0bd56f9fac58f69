using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
	internal class DragForm : IDisposable
	{
		private DragFormImpl _dragForm;

		internal DragForm()
		{
			// nothing
		}

		internal void Init( Image image, Region imageRegion, Size offset )
		{
			DragFormImpl.Init( image, imageRegion, offset );
		}

		internal void ShowForm()
		{
			DragFormImpl.ShowForm();
		}

		internal void UpdateLocation( Point cursorPos )
		{
			DragFormImpl.UpdateLocation( cursorPos );
		}

		internal void Hide()
		{
			DragFormImpl.Hide();
		}

		internal bool Visible
		{
			get { return DragFormImpl.Visible; }
		}

		private DragFormImpl DragFormImpl
		{
			get
			{
				if ( _dragForm == null )
				{
					_dragForm = new DragFormImpl();
					_dragForm.Hide();
				}
				return _dragForm;
			}
		}

		#region IDisposable Members

		public void Dispose()
		{
			DragFormImpl.Dispose();
		}

		#endregion
	}

	/// <summary>
	/// Implementation of a transparent form that paints an area of an image near the cursor
	/// and that is translucent outside that image, thus the form looks like a handle that
	/// displays a contextual element's part of an image
	/// </summary>
	internal class DragFormImpl : Form
	{
		private const int WM_NCHITTEST = 0x0084;
		private const int HTTRANSPARENT = -1;
		private const int SW_SHOWNOACTIVATE = 4;

		[DllImport("User32.dll")]
		private static extern int ShowWindow(IntPtr hwnd, int nCmdShow );

		private Image _image;
		private Size _offset = Size.Empty;

		internal DragFormImpl()
		{
			ShowInTaskbar = false;

			// TopMost = true causes the new form to be created on top of all other top level
			// forms, thus even if Visible = false, there will be shown a completely transparent
			// form in the top left corner of the screen at some points in time
			TopMost = true;

			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			Opacity = 0.5;
		}

		internal void Init( Image image, Region imageRegion, Size offset )
		{
			_image = image;
			ClientSize = image.Size;
			// Works out the side border and title bar sizes. With Width 106 and client width 100
			// the border is 3; with Height 130 and client height 100 the title bar is 130 - 100 -
			// 6 = 24, so borderOffset is (3, 27).
			int borderWidth = ( Width - ClientSize.Width ) / 2;
			int borderHeight = Height - ClientSize.Height - 2 * borderWidth;

			Size borderOffset = new Size( borderWidth, borderHeight + borderWidth );
			_offset = offset + borderOffset;

			// The caller's region is translated in place and becomes the form's region, so the
			// caller should not reuse it afterwards.
			Region formRegion = imageRegion;
			// region needs to be translated because region and client area don't start
			// at the same point, the client area is shifted by the form's border
			formRegion.Translate( borderOffset.Width, borderOffset.Height );
			Region = formRegion;

			UpdateLocation( Cursor.Position );
		}

		internal void UpdateLocation( Point cursorPos )
		{
			Location = new Point( cursorPos.X - _offset.Width, cursorPos.Y - _offset.Height );
		}

		protected override void OnPaint( System.Windows.Forms.PaintEventArgs e )
		{
			e.Graphics.DrawImage( _image, new Point( 0, 0 ) );
		}

		protected override void WndProc( ref Message m )
		{
			// Reporting the whole window as transparent lets mouse input fall through to the
			// window underneath, so the window under the cursor keeps receiving it.
			if ( m.Msg == WM_NCHITTEST )
			{
					m.Result = (IntPtr)HTTRANSPARENT;
					return;
				}
				base.WndProc (ref m);
		}

		internal void ShowForm()
		{

			// Shows the window without activating it, so focus stays with the window where the
			// drag started.
			ShowWindow(Handle, SW_SHOWNOACTIVATE);
		}
	}
}
