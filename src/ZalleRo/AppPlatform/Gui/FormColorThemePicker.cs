/*
 * Builds a small tool window that lets the user pick the wizard theme's base color from a fixed
 * palette. The constructor fills the ColorPanel with 56 custom colors. OnLoad fits the window to
 * the panel, selects the current base color and only then starts listening for changes, which are
 * written straight into the current theme if it is a WizardTheme.
 */
#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ZalleRo.FittingApp.Fentanix;

#endregion

namespace ZalleRo.AppPlatform.Gui
{
	// System is the framework's, also where the platform has a ZalleRo.AppPlatform.System namespace.
	using System = global::System;

	public class FormColorThemePicker : System.Windows.Forms.Form	{
		private ColorPanel colorPanel1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		public FormColorThemePicker(){
			InitializeComponent();
            InitThemeColorPalette();
		}
		
		/// <summary>
		/// Fills 48 colors at luminance 130: three saturations (40, 50, 60) times 16 hues (0 to 240
		/// in steps of 16). These are sorted by their RGB hue, so equal hues from different
		/// saturations end up next to each other. Then 8 greys at saturation 0 are added, with
		/// luminance from 130 down to 95 in steps of 5. Unsorted keeps this order in the panel,
		/// replacing the designer's Hue ordering.
		/// </summary>
		private void InitThemeColorPalette() {
			System.Drawing.Color [] customColors = new Color[56];

            ColorHueLuminanceSaturation hls = new ColorHueLuminanceSaturation(0, 130, 0 );

			for ( int i=0; i<3; i++ ) {
				hls.Saturation = System.Convert.ToUInt16( 40+i*10 );
				for ( int j=0; j<16; j++ ) {
					hls.Hue = System.Convert.ToUInt16( j*16 );
					customColors[i*16+j] = hls.ToColor();
				}
			}
			Array.Sort( customColors, 0, 48, new HueComparer() );

			for ( int i=0; i<8; i++ ) {
				hls.Saturation = 0;
				hls.Hue = System.Convert.ToUInt16( 160 );
				hls.Luminance = System.Convert.ToUInt16( 130-i*5 );
				customColors[48+i] = hls.ToColor();
			}
            this.colorPanel1.ColorSortOrder = ColorSortOrder.Unsorted;
            this.colorPanel1.ColorSet = ColorSet.Custom;
            this.colorPanel1.CustomColors = customColors;
		}

		[Browsable( false )]
		public Color Color {
			get {
				return colorPanel1.Color;
			}
			set {
				this.colorPanel1.Color = value;
			}
		}

		/// <summary>
		/// The theme is written only when it is a WizardTheme and the color really differs, which
		/// avoids reassigning an unchanged base color.
		/// </summary>
		private void colorPanel1_ColorChanged( object sender, ColorChangedEventArgs e ){
			GuiTheme.WizardTheme theme = GuiTheme.Current as GuiTheme.WizardTheme;
			if ( theme != null ) {
				Color newColor = e.Color;
				if ( newColor != theme.BaseColor ){
					theme.BaseColor = newColor;
				}
			}
		}


		protected override void OnLoad(EventArgs e) {
			base.OnLoad (e);
            this.ClientSize = this.colorPanel1.Size;
            this.colorPanel1.Location = new Point(0,0);
            this.colorPanel1.Color = GuiTheme.Wizard.BaseColor;
            // The handler is attached after the initial color is assigned, so that assignment does
            // not reach the theme.
            this.colorPanel1.ColorChanged += new ColorChangedEventHandler(this.colorPanel1_ColorChanged);
		}

		class HueComparer : IComparer{
			/// <summary>
			/// Compares by Color.GetHue, which is computed from RGB in degrees, not by the hue
			/// value given to ColorHueLuminanceSaturation.
			/// </summary>
			public int Compare( object a, object b) {
				Color ca = (Color) a;
				float hueA = ca.GetHue();
				return ( hueA.CompareTo( ((Color) b).GetHue() )  );
			}
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.colorPanel1 = new ZalleRo.AppPlatform.Gui.ColorPanel();
			this.SuspendLayout();
			// 
			// colorPanel1
			// 
			this.colorPanel1.ColorSortOrder = ZalleRo.AppPlatform.Gui.ColorSortOrder.Hue;
			this.colorPanel1.ColorWellSize = new System.Drawing.Size(24, 24);
			this.colorPanel1.Location = new System.Drawing.Point(48, 32);
			this.colorPanel1.Name = "colorPanel1";
			this.colorPanel1.Size = new System.Drawing.Size(196, 436);
			this.colorPanel1.TabIndex = 0;
			// 
			// FormColorThemePicker
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 498);
			this.Controls.Add(this.colorPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormColorThemePicker";
			this.Text = "Theme Color Picker";
			this.ResumeLayout(false);

		}
		#endregion

	}
}
