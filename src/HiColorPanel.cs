/*
 * Maps string color codes to one or two display colors and shows them as a two-slice pie chart
 * under a caption. A caller passes a code string to HiColor.GetColors, which parses it to a Code,
 * expands paired codes into a "first/second" string, and resolves each part back to a Color; the
 * resulting array goes to HiColorPanel.SetColor. Strings that don't parse, and codes with no color
 * case of their own, fall back to F01's color. The panel applies its enabled look in EndInit and
 * again whenever Enabled changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Static-only helper; the private constructor keeps it from being instantiated.
	/// </summary>
	public class HiColor
	{
		private HiColor()
		{
		}
		
		/// <summary>
		/// Members are matched by name in GetCode, so renaming one changes which input strings are
		/// accepted and which resource key GetName looks up.
		/// </summary>
		public enum Code
		{
			F01, F03, F04, F06, F12, F13, F23, F33, F34, F35, F36, F37, F38, F40, F41, F47, F49, F50, F56, F60, F61, F64, F65, F66, F67, 
			F70, F71, F72, F73, F74, F75, F76, F79, F80, F81, F82, F83, F84, F85, F86, F87, F88, F89, F90, F91, F92, F93, 
			FA1, FA2, FA3, FA4, FA5, FA6, FA7, FA8, FA9, FA0, FB1, FB2, FB3, FB4, FB5, FB6, FB7, FB8, FB9, FB0, FC1, FC4, FC9, 
			FF6, FF7, FF8, FF9, FF0, FG1, FG2, FC0, FG3, FG4, FG5, FH1, FL5, FL6, FE0, FE3, FE4, FE7, FE8, FE9
		}
		
		/// <summary>
		/// Separator between the two component codes in the strings returned by GetColorNames.
		/// </summary>
		private const char _colorDelimiter = '/'; 

		/// <summary>
		/// A string that names no code resolves to F01's color; a paired code such as F70 has no
		/// case in the private GetColor, so it also yields F01's color rather than either of its
		/// parts.
		/// </summary>
		public static Color GetColor(string strCode)
		{
			return GetColor(GetCode(strCode));
		}

		public static HiColor.Code GetCode(string strCode)
		{
			// Enum.IsDefined with a string compares member names case-sensitively, so "f70" is not
			// recognized and falls through to F01.
			if(Enum.IsDefined(typeof(HiColor.Code), strCode))
			{
				return (HiColor.Code)Enum.Parse(typeof(HiColor.Code), strCode);
			}
			return HiColor.Code.F01;
		}
				
		/// <summary>
		/// Each part goes through the public string overload, so a part that names no code becomes
		/// F01's color; a string without '/' gives a one-element array.
		/// </summary>
		private static Color[] GetColorsInternal(string colorName)
		{
			string[] names = colorName.Split(_colorDelimiter);

			Color[] colors = new Color[names.Length];
			for(int i = 0; i < names.Length; i++)
			{
				colors[i] = GetColor(names[i]);
			}
			return colors;
		}
		
		/// <summary>
		/// Example: "F70" parses to F70, expands to "F40/F06", and returns two colors, F40's then
		/// F06's; "F40" has no pair case and returns one element.
		/// </summary>
		public static Color[] GetColors(string colorName)
		{
			return GetColorsInternal(GetColorNames(GetCode(colorName)));
		}
		
		/// <summary>
		/// Codes without a case return their own name, which GetColorsInternal turns into a single
		/// color.
		/// </summary>
		private static string GetColorNames(HiColor.Code code)
		{
			switch(code)
			{
				case HiColor.Code.F70:	return "F40/F06";	
				case HiColor.Code.F71:	return "F40/F36";	
				case HiColor.Code.F72:	return "F40/F37";	
				case HiColor.Code.F73:	return "F40/F38";	
				case HiColor.Code.F74:	return "F56/F06";	
				case HiColor.Code.F75:	return "F56/F41";	
				case HiColor.Code.F76:	return "F40/F41";	
				case HiColor.Code.F79:	return "FA1/F40";	
				case HiColor.Code.F80:	return "FA2/FA3";	
				case HiColor.Code.F81:	return "FA4/F40";	
				case HiColor.Code.F82:	return "FA5/FA3";	
				case HiColor.Code.F83:	return "FA6/FA7";	
				case HiColor.Code.F84:	return "F60/FA7";	
				case HiColor.Code.F85:	return "FA3/F40";	
				case HiColor.Code.F86:	return "FA8/F40";	
				case HiColor.Code.F87:	return "FA7/FA9";	
				case HiColor.Code.F88:	return "FA5/FA9";	
				case HiColor.Code.F89:	return "FA0/FA9";	
				case HiColor.Code.F90:	return "FA9/FB1";	
				case HiColor.Code.F91:	return "F60/FB1";	
				case HiColor.Code.F92:	return "FB2/F60";	
				case HiColor.Code.F93:	return "FB2/F61";	
				case HiColor.Code.FB3:	return "F06/F04";	
				case HiColor.Code.FB4:	return "F50/F61";	
				case HiColor.Code.FF6:	return "FE3/F01";	
				case HiColor.Code.FF7:	return "F35/FE4";	
				case HiColor.Code.FF9:	return "F06/F06";	
				case HiColor.Code.FG1:	return "FE8/FE7";	
				case HiColor.Code.FG2:	return "FE0/FE9";	
				default:				return code.ToString();	
			}
		}
		
		/// <summary>
		/// Alias cases (F47, F60, FA7) recurse to a code that has its own color, and the default
		/// recurses to F01, which also has one, so recursion stops after a single step.
		/// </summary>
		private static Color GetColor(HiColor.Code code)
		{
			switch(code)
			{
				case HiColor.Code.F01:	return Color.FromArgb(180, 150, 120);	
				case HiColor.Code.F03:	return Color.FromArgb(96, 64, 64);	
				case HiColor.Code.F04:	return Color.FromArgb(218, 218, 218);	
				case HiColor.Code.F06:	return Color.FromArgb(0, 0, 0);	
				case HiColor.Code.F12:	return Color.FromArgb(68, 68, 68);	
				case HiColor.Code.F13:	return Color.White;	
				case HiColor.Code.F23:	return Color.FromArgb(128, 128, 128);	
				case HiColor.Code.F33:	return Color.LightPink;	
				case HiColor.Code.F34:	return Color.LightBlue;	
				case HiColor.Code.F35:	return Color.FromArgb(110, 110, 90);	
				// These three keep the named color's RGB with alpha 120, so the slice is drawn
				// partly transparent.
				case HiColor.Code.F36:	return Color.FromArgb(120, Color.Red);	
				case HiColor.Code.F37:	return Color.FromArgb(120, Color.Blue);	
				case HiColor.Code.F38:	return Color.FromArgb(120, Color.Purple);	
				case HiColor.Code.F40:	return Color.FromArgb(200, 215, 215);	
				case HiColor.Code.F41:	return Color.FromArgb(230, 239, 215);	
				case HiColor.Code.F47:	return GetColor(HiColor.Code.F12);	
				case HiColor.Code.F49:	return Color.FromArgb(255, 255, 153);	
				case HiColor.Code.F50:	return Color.FromArgb(153, 51, 0);	
				case HiColor.Code.F56:	return Color.FromArgb(150, 150, 150);	
				case HiColor.Code.F64:	return Color.FromArgb(238, 223, 204);	
				case HiColor.Code.F65:	return Color.FromArgb(16, 78, 139);	
				case HiColor.Code.F66:	return Color.FromArgb(139, 136, 120);	
				case HiColor.Code.F67:	return Color.FromArgb(205, 179, 139);	
				case HiColor.Code.F60:	return GetColor(HiColor.Code.F06);	
				case HiColor.Code.F61:	return Color.White;	
				case HiColor.Code.FA1:	return Color.FromArgb(104, 34, 139);	
				case HiColor.Code.FA2:	return Color.FromArgb(139, 34, 82);	
				case HiColor.Code.FA3:	return Color.FromArgb(43, 43, 43);	
				case HiColor.Code.FA4:	return Color.FromArgb(127, 255, 0);	
				case HiColor.Code.FA5:	return Color.FromArgb(238, 121, 66);	
				case HiColor.Code.FA6:	return Color.FromArgb(205, 38, 38);	
				case HiColor.Code.FA7:	return GetColor(HiColor.Code.F06);	
				case HiColor.Code.FA8:	return Color.FromArgb(193, 205, 205);	
				case HiColor.Code.FA9:	return Color.FromArgb(139, 62, 47);	
				case HiColor.Code.FA0:	return Color.FromArgb(255, 211, 155);	
				case HiColor.Code.FB1:	return Color.FromArgb(205, 179, 139);	
				case HiColor.Code.FB2:	return Color.FromArgb(201, 201, 201);	
				case HiColor.Code.FE0:	return Color.FromArgb(240, 238, 235);	
				case HiColor.Code.FE3:	return Color.FromArgb(201, 174, 150);	
				case HiColor.Code.FE4:	return Color.FromArgb(157, 139, 129);	
				case HiColor.Code.FE7:	return Color.FromArgb(134, 134, 133);	
				case HiColor.Code.FE8:	return Color.FromArgb(170, 169, 167);	
				case HiColor.Code.FE9:	return Color.FromArgb(200, 196, 195);	
				default:				return GetColor(HiColor.Code.F01);
			}
		}
		
		public static string GetName(string strCode)
		{
			return GetName(GetCode(strCode));
		}

		/// <summary>
		/// The resource key is "HiColor.Code." plus the member name, for example
		/// "HiColor.Code.F70"; the string overload sends unknown input to F01's key.
		/// </summary>
		public static string GetName(HiColor.Code code)
		{
			return GuiStrings.GetString("HiColor.Code." + code);
		}
	}

	/// <summary>
	/// Implements ISupportInitialize so the enabled look can be applied once the designer has
	/// finished setting properties.
	/// </summary>
	public class HiColorPanel : System.Windows.Forms.UserControl, System.ComponentModel.ISupportInitialize
	{
		private ZalleRo.AppPlatform.Gui.PieChart pieChart;
		/// <summary>
		/// Backs Color1; pieChartItemColor2 backs Color2, and both are slices of pieChart.
		/// </summary>
		private ZalleRo.AppPlatform.Gui.PieChartItem pieChartItemColor1;
		private ZalleRo.AppPlatform.Gui.PieChartItem pieChartItemColor2;
		private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanel;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent runs first so the child controls exist; ResizeRedraw repaints the
		/// whole control on every resize.
		/// </summary>
		public HiColorPanel()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
			
			//Tell the system that you are going to have a transparent
			//background.			
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}

		/// <summary>
		/// Hides UserControl.Text and forwards to the caption shown above the pie; the attributes
		/// keep it in the Properties window and in designer-generated code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public new string Text
		{
			get { return this.captionPanel.Text; }
			set { this.captionPanel.Text = value; }
		}

		/// <summary>
		/// Returning true makes the designer always write Text into generated code, even when
		/// unchanged.
		/// </summary>
		public bool ShouldSerializeText()
		{
			return true;
		}

		public Color Color1
		{
			get { return pieChartItemColor1.FillColor; }
			set { pieChartItemColor1.FillColor = value; }
		}
	
		public Color Color2
		{
			get { return pieChartItemColor2.FillColor; }
			set { pieChartItemColor2.FillColor = value; }
		}

		/// <summary>
		/// The array must hold at least one element: empty throws before either slice changes. With
		/// one color both slices get it; elements past the second are ignored.
		/// </summary>
		public void SetColor(Color[] colors)
		{
			Color1 = colors[0];
			if(colors.Length > 1)
			{
				Color2 = colors[1];
			}
			else
			{
				Color2 = Color1;
			}
		}
		
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			UpdateEnabling();
		}

		/// <summary>
		/// A disabled panel hides the chart and greys the caption background; enabling restores
		/// white, matching the designer's initial BackColor.
		/// </summary>
		private void UpdateEnabling()
		{		
			this.pieChart.Visible = Enabled;
			this.captionPanel.BackColor = Enabled ? Color.White : Color.LightGray;
		}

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
			this.captionPanel = new ZalleRo.AppPlatform.Gui.CaptionPanel();
			this.pieChart = new ZalleRo.AppPlatform.Gui.PieChart();
			this.pieChartItemColor2 = new ZalleRo.AppPlatform.Gui.PieChartItem();
			this.pieChartItemColor1 = new ZalleRo.AppPlatform.Gui.PieChartItem();
			((System.ComponentModel.ISupportInitialize)(this.captionPanel)).BeginInit();
			this.captionPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// captionPanel
			// 
			this.captionPanel.BackColor = System.Drawing.Color.White;
			this.captionPanel.BorderSize = 1;
			this.captionPanel.BorderVisibility = ZalleRo.AppPlatform.Gui.BorderVisibility.Normal;
			this.captionPanel.ButtonImage = null;
			this.captionPanel.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanel.Controls.Add(this.pieChart);
			this.captionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.captionPanel.Location = new System.Drawing.Point(0, 0);
			this.captionPanel.Name = "captionPanel";
			this.captionPanel.Padding = new System.Windows.Forms.Padding(4, 20, 4, 4);
			this.captionPanel.Size = new System.Drawing.Size(224, 280);
			this.captionPanel.TabIndex = 0;
			this.captionPanel.Text = "captionPanel";
			this.captionPanel.TextFontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
			this.captionPanel.TextHeight = 20;
			// 
			// pieChart
			//
			this.pieChart.BorderSize = 10;
			this.pieChart.DisplayLabels = false;
			this.pieChart.DisplayPercentages = false;
			this.pieChart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pieChart.HoverIndex = -1;
			this.pieChart.Location = new System.Drawing.Point(4, 20);
			this.pieChart.Name = "pieChart";
			this.pieChart.Pies.AddRange(new ZalleRo.AppPlatform.Gui.PieChartItem[] {
																						   this.pieChartItemColor2,
																						   this.pieChartItemColor1});
			this.pieChart.Size = new System.Drawing.Size(216, 256);
			this.pieChart.TabIndex = 1;
			this.pieChart.Text = "pieChart1";
			// 
			// pieChartItemColor2
			// 
			this.pieChartItemColor2.Exploded = true;
			this.pieChartItemColor2.Tag = null;
			// 
			// pieChartItemColor1
			// 
			this.pieChartItemColor1.Exploded = true;
			this.pieChartItemColor1.FillColor = System.Drawing.Color.Silver;
			this.pieChartItemColor1.Tag = null;
			this.Controls.Add(this.captionPanel);
			this.Name = "HiColorPanel";
			this.Size = new System.Drawing.Size(224, 280);
			((System.ComponentModel.ISupportInitialize)(this.captionPanel)).EndInit();
			this.captionPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code

		public void BeginInit() {}
		/// <summary>
		/// Applies the enabled look once after designer initialization, covering a state that never
		/// raised EnabledChanged.
		/// </summary>
		public void EndInit()
		{
			UpdateEnabling();
		}
	}
}
