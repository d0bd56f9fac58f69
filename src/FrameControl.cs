/*
 * Paints a themed frame around the control's client area: four solid border bands in the toolbar
 * color, plus filled corner pieces that round the inner opening. In wizard style it also paints an
 * instructions band at the top and a status bar at the bottom. All drawing happens in OnPaint from
 * the pixel size fields, which ScaleControl rescales and the WizardStyle setter partly overwrites.
 * Colors come from the current GuiTheme on every paint, and a theme change triggers a repaint
 * through OnBackColorChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.Facade;

using ZalleRo.Resources;

namespace ZalleRo.FittingApp.Fentanix
{
	[System.ComponentModel.DesignerAttribute("System.Windows.Forms.Design.ParentControlDesigner,System.Design")]
	public class FrameControl : UserControl
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Turns on the instructions band and status bar, and switches the bottom border and top
		/// corner sizes.
		/// </summary>
		bool   _wizardStyle;
		/// <summary>
		/// Frame geometry in pixels. ScaleControl multiplies these values in place, so each scaling
		/// call applies on top of the previous ones.
		/// </summary>
		int _borderTop = 40;
		int _borderLeft= 150;
		int _borderBottom = 20;
		int _borderRight = 40;
		int _arcWidthTop= 40;
		int _arcWidthBottom= 10;
		int _buttonGapHeight= 70;
		int _defaultGap= 8;
		int _toolPanelHeight = 120;
		int _statusBarPanelHeight= 20;
		int _instructionsPanelHeight= 40;
		
		public FrameControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// All painting happens in OnPaint and is double-buffered; ResizeRedraw repaints the
			// whole control on resize, because every band position depends on the client size.
			SetStyle(ControlStyles.ContainerControl |
				ControlStyles.UserPaint |
				ControlStyles.ResizeRedraw | 
				ControlStyles.SupportsTransparentBackColor |
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer  ,true);
			UpdateStyles();

            // This handler on a static event is removed in Dispose; while it stays attached, the
            // event keeps a reference to this control.
            GuiTheme.Changed += new EventHandler(GuiTheme_Changed);
		}


		#region public properties

		[DefaultValue(false)]
		public bool WizardStyle
		{
			get {return _wizardStyle;}
			set
			{
				if(_wizardStyle != value)
				{
					_wizardStyle = value;
					//Adjust the border bottom
					_borderBottom = _wizardStyle? 70 : 20;
					_arcWidthTop = _wizardStyle?20:40;
					Invalidate();
				}
			}
		}

        /// <summary>
        /// Only the getter is overridden, so the value shown is always the current theme's main
        /// panel color.
        /// </summary>
        public override Color BackColor
		{
			get {return GuiTheme.Current.GetColor(ThemeColors.MainPanelBackground);}
		}

		Color FrameColor
		{
			get {return GuiTheme.Current.GetColor(ThemeColors.ToolbarPanel);}
		}

		Color StatusBarColor
		{
			get {return GuiTheme.Current.GetColor(ThemeColors.StatusBar);}
		}

		#endregion public properties

        

        private void GuiTheme_Changed(object sender, EventArgs e)
        {
            // Raising BackColorChanged invalidates the control so the next paint reads the new
            // theme colors.
            OnBackColorChanged(EventArgs.Empty);
        }

		protected override void ScaleControl(System.Drawing.SizeF factor, System.Windows.Forms.BoundsSpecified specified)
		{
			base.ScaleControl (factor, specified);
			float scaleWidth = factor.Width;
			float scaleHeight = factor.Height;

			// Horizontal sizes use the width factor and all others the height factor; for example,
			// a factor of 1.5 turns _borderLeft 150 into 225 and _borderTop 40 into 60.
			_borderLeft = (int)Math.Round(_borderLeft * scaleWidth);
			_borderRight = (int)Math.Round(_borderRight * scaleWidth);
			_borderTop = (int)Math.Round(_borderTop * scaleHeight);
			_borderBottom = (int)Math.Round(_borderBottom * scaleHeight);
			_arcWidthTop = (int)Math.Round(_arcWidthTop * scaleHeight);
			_arcWidthBottom = (int)Math.Round(_arcWidthBottom * scaleHeight);
			_defaultGap = (int)Math.Round(_defaultGap * scaleHeight);
			_toolPanelHeight = (int)Math.Round(_toolPanelHeight * scaleHeight);
			_buttonGapHeight = (int)Math.Round(_buttonGapHeight * scaleHeight);
			_statusBarPanelHeight = (int)Math.Round(_statusBarPanelHeight * scaleHeight);
			_instructionsPanelHeight = (int)Math.Round(_instructionsPanelHeight * scaleHeight);



		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			Graphics g = e.Graphics;

			Rectangle clientRectangle = ClientRectangle;

			if(_wizardStyle)
			{
                ThemeColors color = GuiTheme.IsGranada(GuiTheme.Current) ? ThemeColors.CoreBackColorMid :ThemeColors.InstructionsPanel;
                using (Brush br = new SolidBrush(GuiTheme.Current.GetColor(color)))
                {
                    // This band is painted first, so the frame's top band then covers its top
                    // _borderTop pixels, leaving the instructions strip visible just below it.
                    g.FillRectangle(br, new Rectangle(0, 0, clientRectangle.Width, _borderTop + _instructionsPanelHeight));
                }
			}
			using(Brush brush = new SolidBrush(FrameColor))
			{
				// The left, top, right and bottom bands. The right band starts _borderRight pixels
				// from the right edge; its width runs past the edge and is clipped.
				g.FillRectangle(brush,new Rectangle(0,0,_borderLeft,clientRectangle.Height));
				g.FillRectangle(brush,new Rectangle(0,0,clientRectangle.Width,_borderTop));
				g.FillRectangle(brush,new Rectangle(0+clientRectangle.Width - _borderRight,0,_borderLeft,clientRectangle.Height));
				g.FillRectangle(brush,new Rectangle(0,0+clientRectangle.Height - _borderBottom,clientRectangle.Width,_borderBottom));

				g.SmoothingMode = SmoothingMode.AntiAlias;
				// Each corner path fills the area between a quarter-circle arc and the inner
				// corner, which rounds the opening. With the defaults, the top-left arc has a
				// diameter of 80 and the filled piece sits in the 40x40 square at the opening's
				// top-left corner.
				using(GraphicsPath path = new GraphicsPath())
				{
					Rectangle rect = new Rectangle(_borderLeft,_borderTop,2*(_arcWidthTop),2*(_arcWidthTop));
					// Shifts this piece one pixel into the left and top bands.
					rect.Offset(-1,-1);
					path.AddArc(rect,180,90);
					rect.Width -=(_arcWidthTop);
					rect.Height -=(_arcWidthTop) ;
					// After shrinking, rect.Right and rect.Bottom are the arc's end and start
					// points, so these two lines close the shape through the corner point.
					path.AddLine(rect.Right,rect.Top,rect.Left,rect.Top);
					path.AddLine(rect.Left,rect.Top,rect.Left,rect.Bottom);
					path.CloseFigure();
					g.FillPath(brush,path);
				}

				using(GraphicsPath path = new GraphicsPath())
				{
					Rectangle clRect = this.ClientRectangle;
					// Top-right corner: the square is placed so its right edge lies on the inner
					// right border, and the arc covers 270 to 360 degrees.
					Rectangle rect = new Rectangle(clRect.Width - _borderRight -2*(_arcWidthTop),_borderTop,2*(_arcWidthTop),2*(_arcWidthTop));
					rect.Offset(0,-1);
					path.AddArc(rect,270,90);
					rect.X +=_arcWidthTop;
					rect.Width -=(_arcWidthTop) ;
					rect.Height -=(_arcWidthTop) ;
					path.AddLine(rect.Right,rect.Bottom,rect.Right,rect.Top);
					path.AddLine(rect.Right,rect.Top,rect.Left,rect.Top);
					path.CloseFigure(); 
					g.FillPath(brush,path);
				}

				using(GraphicsPath path = new GraphicsPath())
				{
					Rectangle clRect = this.ClientRectangle;
					// The bottom corners use _arcWidthBottom, so they are rounded more tightly
					// than the top corners.
					Rectangle rect = new Rectangle(clRect.Width - _borderRight -2*(_arcWidthBottom),
            								        this.ClientRectangle.Height - _borderBottom -2*(_arcWidthBottom),
            											2*(_arcWidthBottom),2*(_arcWidthBottom));
					rect.Offset(0,0);
					path.AddArc(rect,0,90);
					rect.X +=_arcWidthBottom;
					rect.Y+=_arcWidthBottom;
					rect.Width -=(_arcWidthBottom) ;
					rect.Height -=(_arcWidthBottom) ;
					path.AddLine(rect.Left,rect.Bottom,rect.Right,rect.Bottom);
					path.AddLine(rect.Right,rect.Bottom,rect.Right,rect.Top);
					path.CloseFigure(); 
					g.FillPath(brush,path);
				}

				using(GraphicsPath path = new GraphicsPath())
				{
					// Bottom-left corner, the mirror of the bottom-right piece, with an arc from
					// 90 to 180 degrees.
					Rectangle rect = new Rectangle(_borderLeft,this.ClientRectangle.Height - _borderBottom -2*(_arcWidthBottom),
													2*(_arcWidthBottom),2*(_arcWidthBottom));
					rect.Offset(-1,0);
					path.AddArc(rect,90,90);
					rect.Y+=_arcWidthBottom;
					rect.Width -=(_arcWidthBottom) ;
					rect.Height -=(_arcWidthBottom) ;
					path.AddLine(rect.Left,rect.Top,rect.Left,rect.Bottom);
					path.AddLine(rect.Left,rect.Bottom,rect.Right,rect.Bottom);
					path.CloseFigure(); 
					g.FillPath(brush,path);
				}

			}

			if(_wizardStyle)
			{
				// The status bar covers the lowest _statusBarPanelHeight pixels across the full
				// width and is drawn over the bottom band, which is 70 pixels high in wizard
				// style.
				Rectangle statusBarRect = new Rectangle(0,clientRectangle.Bottom - _statusBarPanelHeight,clientRectangle.Width, _statusBarPanelHeight);
				using(Brush brush = new SolidBrush(StatusBarColor))
				{
					g.FillRectangle(brush,statusBarRect);
				}
			}

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                // Detaches the static theme subscription so the event no longer references this
                // disposed control.
                GuiTheme.Changed -= new EventHandler(GuiTheme_Changed);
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
			// FrameControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Name = "FrameControl";
			this.Size = new System.Drawing.Size(368, 232);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
