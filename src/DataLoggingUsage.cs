/*
 * A user control that lays out a left panel, a center label and a right panel in one row, each as
 * tall as the control. The left and right panels each hold one label. LayoutAll repositions and
 * recolors the row; it runs on construction, on every resize, and whenever WidthLabelLeftAndRight
 * or GapWidth changes. The constructor calls InitializeComponent before LayoutAll because
 * LayoutAll uses the child controls that InitializeComponent creates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.FittingApp;
using ZalleRo.FittingApp.Fentanix;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppFramework;
using Label = ZalleRo.AppPlatform.Gui.Label;
using Panel = ZalleRo.AppPlatform.Gui.Panel;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Summary description for LoggingDataUsage.
	/// </summary>
	public class DataLoggingUsage : System.Windows.Forms.UserControl
	{
		Label labelLeft;
		Label labelRight;
		Label labelCenter;
		Panel panelRight;
		Panel panelLeft;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The fields start from the public constants, so the DefaultValue attributes on the
		/// properties match the initial state.
		/// </summary>
		private int widthLabelLeftAndRight = DefaultWidthLabelLeftAndRight;
		public const int DefaultWidthLabelLeftAndRight = 100;
		private int gapWidth = DefaultGapWidth;
		public const int DefaultGapWidth = 8;

		public DataLoggingUsage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Painting is done entirely by the control into an off-screen buffer, which reduces
			// flicker.
			SetStyle( ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true );

			LayoutAll();
		}

		/// <summary>
		/// Sets / gets the width of the left and right label.
		/// </summary>
		[Description("Width of the left and right label.")]
			[DefaultValue(DefaultWidthLabelLeftAndRight)]
			public int WidthLabelLeftAndRight
		{
			get
			{
				return this.widthLabelLeftAndRight;
			}
			set
			{
				// Assigning the current value again skips the relayout.
				if (this.widthLabelLeftAndRight != value)
				{
					this.widthLabelLeftAndRight = value;
					LayoutAll();
				}
			}
		}

		/// <summary>
		/// Sets / gets the width between left/right label and the center label.
		/// </summary>
		[DefaultValue(DefaultGapWidth)]
			[Description("Width between left/right label and the center label.")]
			public int GapWidth
		{
			get
			{
				return this.gapWidth;
			}
			set
			{
				if (this.gapWidth != value)
				{
					this.gapWidth = value;
					LayoutAll();
				}
			}
		}

		/// <summary>
		/// LabelLeft
		/// </summary>
		public Label LabelLeft
		{
			get
			{
				return labelLeft;
			}
		}

		/// <summary>
		/// LabelRight
		/// </summary>
		public Label LabelRight
		{
			get
			{
				return labelRight;
			}
		}

		/// <summary>
		/// PanelLeft
		/// </summary>
		public Panel PanelLeft
		{
			get
			{
				return panelLeft;
			}
		}

		/// <summary>
		/// PanelRight
		/// </summary>
		public Panel PanelRight
		{
			get
			{
				return panelRight;
			}
		}

		/// <summary>
		/// LabelCenter
		/// </summary>
		public Label LabelCenter
		{
			get
			{
				return labelCenter;
			}
		}

		private void LayoutAll()
		{
			labelLeft.Height = this.Height;
			labelRight.Height = this.Height;
			labelCenter.Height = this.Height;

			panelLeft.Height = this.Height;
			panelRight.Height = this.Height;

			panelLeft.Width = this.WidthLabelLeftAndRight;
			panelRight.Width = this.WidthLabelLeftAndRight;
			// The center label takes whatever width remains after both side panels and both gaps.
			// For example, a 400 px control with the defaults gives 400 - 2*8 - 2*100 = 184.
			labelCenter.Width = this.Width - 2 * this.GapWidth - 2 * this.WidthLabelLeftAndRight;

			// These positions chain off the Right edges set just above, so the widths must be
			// assigned first. With the example numbers, the center label spans 108 to 292 and the
			// right panel starts at 300.
			labelCenter.Left = this.panelLeft.Right + this.GapWidth;
			this.panelRight.Left = this.labelCenter.Right + this.GapWidth;

			// Outside the wizard, only the back colors are set. In the wizard, borders are set
			// instead and the back colors are left alone.
			if (CommonData.IsWizard == false)
			{
				panelLeft.BackColor = LabelBackColor;
				panelRight.BackColor = LabelBackColor;
				labelCenter.BackColor = LabelBackColor;
			}
			else
			{
				labelCenter.BorderSize = 1;
				labelCenter.BorderStyle = LabelBorderStyle.LowArea;
				// The left panel and left label take the Side.Right color, and the right ones take
				// Side.Left, here and for the fore colors below.
				panelLeft.BorderColor = SideColor.Get(Side.Right);
				panelRight.BorderColor = SideColor.Get(Side.Left);
				labelCenter.BorderColor = GuiTheme.Wizard.BaseColor;
			}
			labelLeft.ForeColor = SideColor.Get(Side.Right);
			labelRight.ForeColor = SideColor.Get(Side.Left);
		}


		private Color LabelBackColor
		{
			get
			{
				return Color.WhiteSmoke;
			}
		}

		/// <summary>
		/// Forces a layout
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnResize(EventArgs e) 
		{
			base.OnResize(e);
			LayoutAll();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataLoggingUsage));
			this.labelLeft = new ZalleRo.AppPlatform.Gui.Label();
			this.labelRight = new ZalleRo.AppPlatform.Gui.Label();
			this.labelCenter = new ZalleRo.AppPlatform.Gui.Label();
			this.panelRight = new ZalleRo.AppPlatform.Gui.Panel();
			this.panelLeft = new ZalleRo.AppPlatform.Gui.Panel();
			this.panelRight.SuspendLayout();
			this.panelLeft.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelLeft
			// 
			resources.ApplyResources(this.labelLeft, "labelLeft");
			this.labelLeft.Name = "labelLeft";
			// 
			// labelRight
			// 
			resources.ApplyResources(this.labelRight, "labelRight");
			this.labelRight.Name = "labelRight";
			// 
			// labelCenter
			// 
			resources.ApplyResources(this.labelCenter, "labelCenter");
			this.labelCenter.Name = "labelCenter";
			// 
			// panelRight
			// 
			this.panelRight.Controls.Add(this.labelRight);
			this.panelRight.EdgeSize = new System.Drawing.Size(4, 4);
			resources.ApplyResources(this.panelRight, "panelRight");
			this.panelRight.Name = "panelRight";
			// 
			// panelLeft
			// 
			this.panelLeft.Controls.Add(this.labelLeft);
			this.panelLeft.EdgeSize = new System.Drawing.Size(4, 4);
			resources.ApplyResources(this.panelLeft, "panelLeft");
			this.panelLeft.Name = "panelLeft";
			// 
			// DataLoggingUsage
			// 
			this.Controls.Add(this.panelLeft);
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.labelCenter);
			this.Name = "DataLoggingUsage";
			resources.ApplyResources(this, "$this");
			this.panelRight.ResumeLayout(false);
			this.panelLeft.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion Component Designer generated code
	}
}
