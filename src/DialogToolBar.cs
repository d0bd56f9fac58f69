/*
 * Hosts a main toolbar on the left and a media toolbar, paints the whole background in a theme
 * color, and lays the media toolbar out whenever the control is resized. Initialize must run once
 * the control sits on a form, because it moves the media toolbar onto that form and brings it to
 * the front. The media toolbar is 67 pixels high while this control is 42. On resize, the media
 * toolbar either fills the space right of the main toolbar or is pinned to the right edge at a
 * capped width.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using ZalleRo.AppFramework.GUIResource;

using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Fentanix
{
	public class DialogToolBar : System.Windows.Forms.UserControl
	{
		private MainToolBar mainToolBar;
		private MediaToolBar mediaToolBar;
		private System.ComponentModel.Container components = null;

		private bool _showMediaToolbar = true;
		/// <summary>
		/// Width cap for the media toolbar in pixels at design scale; ScaleControl rescales it.
		/// </summary>
		private int _maxMediaToolBarWidth = 450;

		public DialogToolBar()
		{
			InitializeComponent();

			// ResizeRedraw repaints the whole control after each resize instead of only the newly
			// exposed area.
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}

		public void Initialize()
		{
			mainToolBar.Initialize();
			mediaToolBar.Initialize();

			// FindForm gives the containing form, so this call needs the control already placed on
			// a form.
			mediaToolBar.Parent = FindForm();
			mediaToolBar.BackColor = Color.Transparent;
			mediaToolBar.BringToFront();
		}

		public bool ShowMediaToolbar
		{
			get
			{
				return _showMediaToolbar;
			}
			set
			{
				// Visibility is touched only when the value actually changes.
				if (_showMediaToolbar != value)
				{ _showMediaToolbar = value;
					mediaToolBar.Visible = _showMediaToolbar;
				}
			}
		}

		protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			base.ScaleControl(factor, specified);

			// For example, a factor of 1.5 turns 450 into 675; each further scaling multiplies the
			// stored value again.
			_maxMediaToolBarWidth = (int)Math.Round(_maxMediaToolBarWidth * factor.Width);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			PaintBackground(e.Graphics, ClientRectangle);
		}

		internal void PaintBackground(Graphics g, Rectangle rect)
		{
			// In the designer a fixed gray replaces the theme color.
			using (Brush brush = new SolidBrush(DesignMode ? Color.Gray : GuiTheme.Current.GetColor(ThemeColors.GroupBoxFrame)))
			{
				g.FillRectangle(brush, rect);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.mediaToolBar = new ZalleRo.FittingApp.Fentanix.MediaToolBar();
			this.mainToolBar = new ZalleRo.FittingApp.Fentanix.MainToolBar();
			this.SuspendLayout();
			// 
			// mediaToolBar
			// 
			this.mediaToolBar.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.mediaToolBar.Location = new System.Drawing.Point(543, 3);
			this.mediaToolBar.Margin = new System.Windows.Forms.Padding(0);
			this.mediaToolBar.Name = "mediaToolBar";
			this.mediaToolBar.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.mediaToolBar.Size = new System.Drawing.Size(321, 67);
			this.mediaToolBar.TabIndex = 1;
			// 
			// mainToolBar
			// 
			this.mainToolBar.Location = new System.Drawing.Point(0, 0);
			this.mainToolBar.Name = "mainToolBar";
			this.mainToolBar.Size = new System.Drawing.Size(537, 40);
			this.mainToolBar.TabIndex = 0;
			// 
			// DialogToolBar
			// 
			this.Controls.Add(this.mediaToolBar);
			this.Controls.Add(this.mainToolBar);
			this.DoubleBuffered = true;
			this.Name = "DialogToolBar";
			this.Size = new System.Drawing.Size(864, 42);
			this.Resize += new System.EventHandler(this.DialogToolBar_Resize);
			this.ResumeLayout(false);

		}
		#endregion

		private void DialogToolBar_Resize(object sender, System.EventArgs e)
		{
			int padLeft = 3;
			int padRight = 0;

			// Example: Width 864 and mainToolBar.Right 537 give 864-537-3-0 = 324, below 450, so
			// the media toolbar starts at 540 with width 324. With Width 1200 the free space is
			// 660, so it sits at Left 750 with width 450.
			int freeWith = Width - mainToolBar.Right - padLeft - padRight;
			Trace.WriteLine("StdFormContainer.Resize: Width=" + Width.ToString());
			if (freeWith < _maxMediaToolBarWidth)
			{
				mediaToolBar.Left = mainToolBar.Right + padLeft;
				mediaToolBar.Width = Width - mediaToolBar.Left - padRight;
			}
			else
			{
				mediaToolBar.Left = Width - padRight - _maxMediaToolBarWidth;
				mediaToolBar.Width = _maxMediaToolBarWidth;
			}
		}
	}
}
