/*
 * Draws two horizontal bars on a docked inner panel, one above and one below its vertical centre.
 * Each bar is filled up to a current value and carries marks for its current and target values,
 * plus optional ticks and a label from a caller-supplied delegate. Public setters store per-bar
 * values and flags in two-element arrays indexed by the Bar enum, then invalidate so the panel's
 * Paint handler calls DrawBar once per bar. Value2Ratio maps a value on the Minimum..Maximum scale
 * to a 0..1 fraction. Both drawing and the tooltip hit test use it, so a target mark and its hover
 * box stay aligned.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// A progress bar which draws two bars with a seperator in between.
	/// The bars each have a slider to indicate a current value, too.
	/// The values are specified in terms of scales with minimum and maximum.
	/// Say the scale is 1 ... 4, but a value is not specified by number
	/// but rather by a word! Using LabelFormatter it can be specified what label 
	/// shall be written next to the current value mark when the progress bar is drawn.
	/// Using ToolTipFormatter it can be specified what tooltip shall be displayed
	/// when the mouse hovers over a target value mark (i.e. the line indiating 
	/// the precalculated value).
	/// </summary>
	public class DualProgressBar : AppPlatform.Gui.TransparentUserControl
	{
		/// <summary>
		/// Per-bar state indexed by (int)Bar, so Upper is element 0 and Lower is element 1; the
		/// enum and these arrays must keep exactly two entries in that order.
		/// </summary>
		private double[] currentValues = new double[]{ 0, 0 };
		private double[] targetValues = new double[]{ 0, 0 };
		private bool[] barsEnabled = new bool[]{ true, true };
		/// <summary>
		/// A bar that is not available is painted in the empty color only, with no value marks or
		/// label. The enabled flag only chooses between the bar's own color and the disabled color.
		/// </summary>
		private bool[] barsAvailable = new bool[]{ true, true };

		/// <summary>
		/// Both stay null until set; while null, no labels are drawn and the tooltip text stays
		/// empty.
		/// </summary>
		private LabelFormatter labelFormatter = null;
		private ToolTipFormatter toolTipFormatter = null;

		private double minimum = 0;
		private double maximum = 1;
		private bool drawBarRightToLeft = false;
		/// <summary>
		/// Any negative value hides ticks, while 0 still draws the two end ticks.
		/// </summary>
		private int tickCount = -1;
		private int barHeight = 8;
		private Color colorUpperBar = Color.IndianRed;
		private Color colorLowerBar = Color.RoyalBlue;
		private Color colorEmptyBar = Color.Silver;
		private Color colorDisabledBar = Color.Gray;
		private int barSidePadding = 5;
		private int barCenterPadding = 2;
		private Color tickPenColor = SystemColors.Control;
		private float tickPenWidth = 1f;
		private bool showCurrentValue = true;
		private float currentPenWidth = 2f;
		private bool showTargetValue = true;
		private Color targetPenColor = Color.Green;
		private float targetPenWidth = 2f;
		/// <summary>
		/// How far the current and target marks reach beyond the outer edge of their bar; labels
		/// are offset by it and the tooltip hover box is sized from it.
		/// </summary>
		private int targetHeightOverlap = 8;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// All drawing and mouse handling happens on this panel, which fills the whole control.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ToolTip toolTip1;


		/// <summary>
		/// The numeric values double as array indexes into the per-bar fields.
		/// </summary>
		public enum Bar
		{
			Upper = 0,
			Lower = 1
		}

		/// <summary>
		/// Invoked on every paint of an available bar; returning null skips the label for that
		/// paint.
		/// </summary>
		public delegate string LabelFormatter(Bar bar);

		/// <summary>
		/// Invoked on mouse moves that land on a target mark; a null result is shown as no tooltip.
		/// </summary>
		public delegate string ToolTipFormatter(Bar bar);


		#region Properties

		public DualProgressBar()
		{
			// 
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Turns on user painting with double buffering, with all painting done in WM_PAINT,
			// for this control.
			SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.DoubleBuffer, true);
		}

		[Category("DualModifier")]
		[DefaultValue(0.0)]
		[Description("The minimum value fo the value range to display")]
		public double Minimum
		{
			get { return minimum; }
			set
			{
				if (value != minimum)
				{
					// Each bound is checked against the other's current value, so the difference
					// Value2Ratio divides by stays positive. To move from 0..1 to 5..10, set
					// Maximum first; setting Minimum to 5 first throws.
					if (value >= Maximum)
						throw new ArgumentException("Minimum has to be smaller than Maximum");

					minimum = value;
					// Invalidate(true) also invalidates child controls, so panel1, where the
					// drawing happens, repaints.
					this.Invalidate(true);
				}
			}
		}

		[Category("DualModifier")]
		[Description("The maximum value fo the value range to display")]
		[DefaultValue(1.0)]
		public double Maximum
		{
			get { return maximum; }
			set
			{
				if (value != maximum)
				{
					// Mirrors the Minimum check, so a range can be narrowed by setting either
					// bound as long as the result stays ordered.
					if (value <= Minimum)
						throw new ArgumentException("Maximum has to be greater than Maximum");

					maximum = value;
					this.Invalidate(true);
				}
			}
		}

		[Category("DualModifier")]
		[Description("Indicates if solid bar filling should start on left or on right")]
		[DefaultValue(false)]
		public bool DrawBarRightToLeft
		{
			get { return drawBarRightToLeft; }
			set
			{
				if (drawBarRightToLeft != value)
				{
					drawBarRightToLeft = value;
					this.Invalidate();
				}
			}
		}

		[Category("DualModifier")]
		[DefaultValue(-1)]
		[Description("The tick count (not including ticks at both ends), or -1 if no ticks shall be shown. ")]
		public int TickCount
		{
			get { return tickCount; }
			set
			{
				if (value != tickCount)
				{
					// Not validated; any negative number behaves like -1.
					tickCount = value;
					this.Invalidate();
				}
			}
		}

		[Category("DualModifier")]
		[DefaultValue(8)]
		[Description("The height of each bar (upper, lower)")]
		public int BarHeight
		{
			get { return barHeight; }
			set
			{
				if (value != barHeight)
				{
					barHeight = value;
					this.Invalidate();
				}
			}
		}

		[Category("DualModifier")]
		[Description("The color of the upper bar")]
		public Color ColorUpperBar
		{
			get { return colorUpperBar; }
			set
			{
				if (value != colorUpperBar)
				{
					colorUpperBar = value;
					this.Invalidate();
				}
			}
		}

		[Category("DualModifier")]
		[Description("The color of the upper bar")]
		public Color ColorLowerBar
		{
			get { return colorLowerBar; }
			set
			{
				if (value != colorLowerBar)
				{
					colorLowerBar = value;
					this.Invalidate();
				}
			}
		}

		[Category("DualModifier")]
		[Description("The color of that part of the bar which is not highlighted")]
		public Color ColorEmptyBar
		{
			get { return colorEmptyBar; }
			set
			{
				if (value != colorEmptyBar)
				{
					colorEmptyBar = value;
					this.Invalidate();
				}
			}
		}

		[Category("DualModifier")]
		[Description("The color of a disabled bar")]
		public Color ColorDisabledBar
		{
			get { return colorDisabledBar; }
			set
			{
				if (value != colorDisabledBar)
				{
					colorDisabledBar = value;
					this.Invalidate();
				}
			}
		}

		[Category("DualModifier")]
		[Description("The pixels additionally inserted between both ends of the bars and its adjacent modifiers")]
		[DefaultValue(5)]
		public int BarSidePadding
		{
			get { return barSidePadding; }
			set
			{
				if (value != barSidePadding)
				{
					barSidePadding = value;
					this.Invalidate();
				}
			}
		}

		[Category("DualModifier")]
		[Description("The pixels between the upper and lower bar")]
		[DefaultValue(2)]
		public int BarCenterPadding
		{
			get { return barCenterPadding; }
			set
			{
				if (value != barCenterPadding)
				{
					barCenterPadding = value;
					this.Invalidate();
				}
			}
		}

		[Browsable(false)]
		public Color TickPenColor
		{
			get { return tickPenColor; }
			set
			{
				if (value != tickPenColor)
				{
					tickPenColor = value;
					this.Invalidate();
				}
			}
		}

		[Category("DualModifier")]
		[Description("The pen width of tick lines (if any are drawn)")]
		[DefaultValue(1.0f)]
		public float TickPenWidth
		{
			get { return tickPenWidth; }
			set
			{
				if (value != tickPenWidth)
				{
					tickPenWidth = value;
					this.Invalidate();
				}
			}
		}

		[Category("DualModifier")]
		[Description("Indicates if a line shall be drawn to specially mark the current value on the bar")]
		[DefaultValue(true)]
		public bool ShowCurrentValue
		{
			get { return showCurrentValue; }
			set
			{
				if (value != showCurrentValue)
				{
					showCurrentValue = value;
					this.Invalidate();
				}
			}
		}

		[Category("DualModifier")]
		[Description("The pen width of the line marking the current value (if any are drawn)")]
		[DefaultValue(2.0f)]
		public float CurrentPenWidth
		{
			get { return currentPenWidth; }
			set
			{
				if (value != currentPenWidth)
				{
					currentPenWidth = value;
					this.Invalidate();
				}
			}
		}

		[Category("DualModifier")]
		[Description("Indicates if a line shall be drawn to specially mark the target value on the bar")]
		[DefaultValue(true)]
		public bool ShowTargetValue
		{
			get { return showTargetValue; }
			set
			{
				if (value != showTargetValue)
				{
					showTargetValue = value;
					this.Invalidate();
				}
			}
		}

		[Category("DualModifier")]
		[Description("The pen color of the line marking the precalculated value (if any are drawn)")]
		public Color TargetPenColor
		{
			get { return targetPenColor; }
			set
			{
				if (value != targetPenColor)
				{
					targetPenColor = value;
					this.Invalidate();
				}
			}
		}

		[Category("DualModifier")]
		[Description("The pen width of the line marking the precalculated value (if any are drawn)")]
		[DefaultValue(2.0f)]
		public float TargetPenWidth
		{
			get { return targetPenWidth; }
			set
			{
				if (value != targetPenWidth)
				{
					targetPenWidth = value;
					this.Invalidate();
				}
			}
		}

		[Category("DualModifier")]
		[Description("The length by which the line marking the target value overlaps the bar (if any are drawn)")]
		[DefaultValue(8)]
		public int TargetHeightOverlap
		{
			get { return targetHeightOverlap; }
			set
			{
				if (value != targetHeightOverlap)
				{
					targetHeightOverlap = value;
					this.Invalidate();
				}
			}
		}

		#endregion


		#region Public Methods

		/// <summary>
		/// The formatter is not called here and no repaint is requested, so it takes effect on the
		/// next paint.
		/// </summary>
		public void SetLabelFormatter(LabelFormatter formatter)
		{
			this.labelFormatter = formatter;
		}

		public void SetToolTipFormatter(ToolTipFormatter formatter)
		{
			this.toolTipFormatter = formatter;
		}

		/// <summary>
		/// Repaints only when the flag actually changes for that bar.
		/// </summary>
		public void SetBarEnabled(Bar bar, bool enabled)
		{
			if (enabled != barsEnabled[(int)bar])
			{
				barsEnabled[(int)bar] = enabled;
				this.Invalidate(true);
			}
		}

		public bool IsBarEnabled(Bar bar)
		{
			return barsEnabled[(int)bar];
		}

		public void SetBarAvailable(Bar bar, bool isAvailable)
		{
			if (isAvailable != barsAvailable[(int)bar])
			{
				barsAvailable[(int)bar] = isAvailable;
				this.Invalidate(true);
			}
		}

		public bool IsBarAvailable(Bar bar)
		{
			return barsAvailable[(int)bar];
		}

		/// <summary>
		/// Stored unclamped; clamping to the range happens in Value2Ratio at paint time, so
		/// GetCurrentValue returns exactly what was set, even out of range.
		/// </summary>
		public void SetCurrentValue(Bar bar, double currentValue)
		{
			if (currentValue != currentValues[(int)bar])
			{
				currentValues[(int)bar] = currentValue;
				this.Invalidate(true);
			}
		}

		public double GetCurrentValue(Bar bar)
		{
			return currentValues[(int)bar];
		}

		public void SetTargetValue(Bar bar, double targetValue)
		{
			if (targetValue != targetValues[(int)bar])
			{
				targetValues[(int)bar] = targetValue;
				this.Invalidate(true);
			}
		}

		public double GetTargetValue(Bar bar)
		{
			return targetValues[(int)bar];
		}

		#endregion


		#region Form Paint, Resize & Mouse Move

		/// <summary>
		/// The upper bar is drawn first, then the lower one, on the same Graphics.
		/// </summary>
		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawBar(e.Graphics, Bar.Upper);
			DrawBar(e.Graphics, Bar.Lower);
		}
		
		private void panel1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Bars are checked in order and a later hit overwrites an earlier one, so when both
			// hover boxes contain the point the lower bar's text wins. With no hit the text stays
			// empty, which clears the tooltip.
			string toolTipText = "";
			if (toolTipFormatter != null)
			{
				Point pt = new Point(e.X, e.Y);
				foreach (Bar bar in new Bar[]{ Bar.Upper, Bar.Lower })
				{
					// Disabled bars give no tooltip, although their target mark is still drawn in
					// the disabled color.
					if (IsBarEnabled(bar) && HitTestTarget(bar, pt))
						toolTipText = toolTipFormatter(bar);
				}
			}		
			toolTip1.SetToolTip(panel1, toolTipText ?? "");
		}
		
		#endregion


		#region Drawing Helper Methods

		/// <summary>
		/// Integer division; for the designer's 78-pixel panel this is 39.
		/// </summary>
		private int CenterLineYLoc { get { return panel1.Height / 2; } }

		/// <summary>
		/// Sits just above the centre line, separated from it by half the centre padding. Example:
		/// panel height 78, padding 2 and bar height 8 give Y = 39 - 1 - 8 = 30, so the bar spans
		/// rows 30 to 37.
		/// </summary>
		private Rectangle UpperBarRect
		{
			get
			{
				return new Rectangle(
					0, 
					CenterLineYLoc - barCenterPadding / 2 - BarHeight, 
					panel1.Width,
					barHeight);
			}
		}

		/// <summary>
		/// Starts half the centre padding below the centre line; with the same numbers Y = 40.
		/// Because barCenterPadding / 2 is integer division, an odd padding such as 3 leaves 1
		/// pixel on each side, a gap of 2.
		/// </summary>
		private Rectangle LowerBarRect
		{
			get
			{
				return new Rectangle(
					0, 
					CenterLineYLoc + barCenterPadding / 2, 
					panel1.Width,
					BarHeight);
			}
		}

		/// <summary>
		/// Clamps into Minimum..Maximum, then measures the distance from Maximum, so Minimum maps
		/// to 1 and Maximum to 0. Example: for range 0..4 and value 1, the result is (4 - 1) / 4 =
		/// 0.75. Results within 0.001 of either end snap to exactly 0 or 1.
		/// </summary>
		private double Value2Ratio(double value)
		{
			value = Math.Max(value, Minimum);
			value = Math.Min(value, Maximum);

			double ratio = (Maximum - value) / (Maximum - Minimum);

			if (ratio < 0.001) ratio = 0;
			if (ratio > 0.999) ratio = 1;

			return ratio;
		}
		
		#endregion

				
		#region Drawing

		private void DrawBar(Graphics gfx, Bar bar)
		{
			Rectangle barRect = (bar == Bar.Upper) ? UpperBarRect : LowerBarRect;

			double ratio = Value2Ratio(GetCurrentValue(bar));

			float xBounds1 = barRect.X + barSidePadding;

			// The fill edge is the side padding plus the ratio applied to the inner width.
			// Example: width 100 and side padding 5 give an inner width of 90; ratio 0.75 puts
			// xFillTo at 5 + 67.5 = 72.5.
			float xFillTo = (float)(barRect.X + barSidePadding + (barRect.Width - 2 * barSidePadding) * ratio);

			float xBounds2 = barRect.X + barRect.Width - barSidePadding;


			// filled rects

			RectangleF boundsRect1 = new RectangleF(barRect.X, barRect.Y, xBounds1 - barRect.X, barRect.Height);
			// Together with boundsRect1 these make four adjacent strips across the bar: left
			// padding, inner start to fill edge, fill edge to inner end, and right padding.
			RectangleF currentRect = new RectangleF(xBounds1, barRect.Y, xFillTo - xBounds1, barRect.Height);
			RectangleF emptyRect = new RectangleF(xFillTo, barRect.Y, xBounds2 - xFillTo, barRect.Height);
			RectangleF boundsRect2 = new RectangleF(xBounds2, barRect.Y, barRect.X + barRect.Width - xBounds2, barRect.Height);

			// bar color

			Color barColor = ColorEmptyBar;
			// An unavailable bar keeps the empty color, so both fill passes below paint the same
			// color and the bar looks empty.
			if (IsBarAvailable(bar))
			{
				if (IsBarEnabled(bar))
					barColor = (bar == Bar.Upper) ? ColorUpperBar : ColorLowerBar;
				else
					barColor = colorDisabledBar;
			}

			using (Brush solidBrush = new SolidBrush(barColor))
			{
				// Left-to-right colors the left padding and the part up to xFillTo. Right-to-left
				// colors the part after xFillTo and the right padding instead. The remaining
				// strips get the empty color next.
				gfx.FillRectangle(solidBrush, DrawBarRightToLeft ? emptyRect : currentRect);
				gfx.FillRectangle(solidBrush, DrawBarRightToLeft ? boundsRect2 : boundsRect1);
			}

			using (Brush solidBrush = new SolidBrush(ColorEmptyBar))
			{
				gfx.FillRectangle(solidBrush, DrawBarRightToLeft ? currentRect : emptyRect);
				gfx.FillRectangle(solidBrush, DrawBarRightToLeft ? boundsRect1 : boundsRect2);
			}


			// ticks
			
			if (TickCount >= 0)
			{
				double pos = 0;
				// Splits the inner width into tickCount + 1 steps and draws tickCount + 2 lines,
				// both ends included. Example: inner width 90 and TickCount 2 give a step of 30
				// and lines at offsets 0, 30, 60 and 90. Ticks are drawn after the fills so they
				// lie on top, and they ignore availability.
				double step = (xBounds2 - xBounds1) / (double)(tickCount + 1);

				using (Pen pen = new Pen(TickPenColor, TickPenWidth))
				{
					for (int i = 0; i <= tickCount + 1; i++)
					{
						gfx.DrawLine(pen, (float)(barRect.X + barSidePadding + pos), barRect.Y, (float)(barRect.X + barSidePadding + pos), barRect.Y + barRect.Height);
						pos += step;
					}
				}
			}


			// current value

			if (showCurrentValue && IsBarAvailable(bar))
			{
				// Uses the bar's fill color and extends outward by targetHeightOverlap: upward
				// above the upper bar, downward below the lower bar.
				using (Pen pen = new Pen(barColor, currentPenWidth))
				{
					if (bar == Bar.Upper)
						gfx.DrawLine(pen, xFillTo, barRect.Y - targetHeightOverlap, xFillTo, barRect.Y + barRect.Height);
					else if (bar == Bar.Lower)
						gfx.DrawLine(pen, xFillTo, barRect.Y, xFillTo, barRect.Y + barRect.Height + targetHeightOverlap);
				}
			}


			// target value
			
			if (showTargetValue && IsBarAvailable(bar))
			{
				// Same x formula as xFillTo but for the target value. HitTestTarget repeats this
				// formula to place its hover box.
				Color clrTarget = (IsBarEnabled(bar) ? targetPenColor : ColorDisabledBar);
				float xTarget = (float)(barRect.X + barSidePadding + (barRect.Width - 2 * barSidePadding) * Value2Ratio(GetTargetValue(bar)));
				using (Pen pen = new Pen(clrTarget, targetPenWidth))
				{
					if (bar == Bar.Upper)
						gfx.DrawLine(pen, xTarget, barRect.Y - targetHeightOverlap, xTarget, barRect.Y + barRect.Height);
					else if (bar == Bar.Lower)
						gfx.DrawLine(pen, xTarget, barRect.Y, xTarget, barRect.Y + barRect.Height + targetHeightOverlap);
				}
			}
			

			// ------------------------- draw labels ------------------------- //

			if (labelFormatter != null && IsBarAvailable(bar))
			{
				// The label is centred horizontally on the current-value position, not the target.
				// It sits above the upper bar's overlap or below the lower bar's overlap, with a
				// 2-pixel gap.
				string label = labelFormatter(bar);

				if (label != null)
				{
					using (Brush textBrush = new SolidBrush(Color.Black))
					{
						using (StringFormat sf = ControlPaint.StringFormatForAlignment(ContentAlignment.MiddleCenter))
						{
							sf.Trimming = StringTrimming.None;

							// A smaller font derived from the control's font is created on each
							// paint and disposed right after drawing.
							using (Font labelFont = FontHelper.GetRelativeFont(Font, FontSize.Smallest, FontStyle.Regular))
							{
								SizeF szText = gfx.MeasureString(label, labelFont);
								RectangleF rcOut = RectangleF.Empty;
								if (bar == Bar.Upper)
									rcOut = new RectangleF(xFillTo - szText.Width / 2, barRect.Y - targetHeightOverlap - szText.Height - 2, szText.Width, szText.Height);
								else if (bar == Bar.Lower)
									rcOut = new RectangleF(xFillTo - szText.Width / 2, (barRect.Y + barRect.Height + targetHeightOverlap + 2), szText.Width, szText.Height);

								// Moves the rectangle back inside panel1. It is first pushed right
								// or down off negative coordinates, then left or up if it
								// overflows the far edge. A label larger than the panel therefore
								// ends aligned to the far edge.
								if (rcOut.X < 0)
									rcOut.Offset(Math.Abs(rcOut.X), 0);
								if (rcOut.Y < 0)
									rcOut.Offset(0, Math.Abs(rcOut.Y));

								if (rcOut.X + rcOut.Width > panel1.Width)
									rcOut.Offset(-((rcOut.X + rcOut.Width) - panel1.Width), 0);
								if (rcOut.Y + rcOut.Height > panel1.Height)
									rcOut.Offset(0, -((rcOut.Y + rcOut.Height) - panel1.Height));

								gfx.DrawString(label, labelFont, textBrush, rcOut, sf);
							}
						}
					}
				}
			}
		}
		
		#endregion


		#region Hit test for tooltips
		
		private bool HitTestTarget(Bar bar, Point pt)
		{
			// The hit box is 7 pixels wide and centred on the rounded target x. It is
			// targetHeightOverlap + 6 tall and starts 3 pixels above the mark's top for the upper
			// bar, or 3 pixels above the bar's top for the lower bar. Example: xTarget 72.5 rounds
			// to 72, since Math.Round sends halves to even, so columns 69 to 75 hit.
			Rectangle rc = (bar == Bar.Upper) ? UpperBarRect : LowerBarRect;

			double xTarget = rc.X + barSidePadding + (rc.Width - 2 * barSidePadding) * Value2Ratio(GetTargetValue(bar));
			double yTarget = (bar == Bar.Upper) ? (rc.Y - targetHeightOverlap) : (rc.Y);


			Rectangle rcHotTest = new Rectangle(
				(int)Math.Round(xTarget) - 3, 
				(int)Math.Round(yTarget) - 3, 
				7, 
				targetHeightOverlap + 6);
			return rcHotTest.Contains(pt);		
		}

		#endregion
				
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns toolTip1, so disposing the container also disposes the tooltip.
			if( disposing )
			{
				if(components != null)
				{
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
			this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(347, 78);
			this.panel1.TabIndex = 0;
			this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// toolTip1
			// 
			this.toolTip1.ShowAlways = true;
			// 
			// DualProgressBar
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.panel1);
			this.Name = "DualProgressBar";
			this.Size = new System.Drawing.Size(347, 78);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
