// Stand-in for the platform's GUI themes: the current theme and the colours derived from its base colour.
using System;
using System.Drawing;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo
{
	public class GuiTheme
	{
		private static readonly DefaultStyles _defaultStyles = new DefaultStyles();

		public static readonly GuiTheme Default = new GuiTheme("Default", Color.FromArgb(70, 110, 160));
		public static readonly GuiTheme Granada = new GuiTheme("Granada", Color.FromArgb(120, 90, 140));
		public static readonly GuiTheme JuniorBaby = new GuiTheme("JuniorBaby", Color.FromArgb(230, 150, 170));
		public static readonly GuiTheme JuniorChild = new GuiTheme("JuniorChild", Color.FromArgb(240, 160, 60));
		public static readonly GuiTheme JuniorTeen = new GuiTheme("JuniorTeen", Color.FromArgb(60, 160, 120));
		public static readonly WizardTheme Wizard = new WizardTheme("Wizard", Color.FromArgb(90, 140, 190));
		public static readonly WizardTheme GranadaWizard = new WizardTheme("GranadaWizard", Color.FromArgb(130, 100, 150));

		private static GuiTheme _current = Default;

		private readonly string _name;
		private Color _baseColor;

		/// <summary>Raised when another theme becomes current or the current theme's colours change.</summary>
		public static event EventHandler Changed;

		/// <summary>Raised after another theme becomes current or a colour change of the current theme, so that every control repaints.</summary>
		public static event EventHandler RefreshAll;

		protected GuiTheme(string name, Color baseColor)
		{
			_name = name;
			_baseColor = baseColor;
		}

		public static GuiTheme Current
		{
			get { return _current; }
			set
			{
				if (value == null || value == _current)
					return;
				_current = value;
				if (Changed != null)
					Changed(null, EventArgs.Empty);
				if (RefreshAll != null)
					RefreshAll(null, EventArgs.Empty);
			}
		}

		public static DefaultStyles DefaultStyles
		{
			get { return _defaultStyles; }
		}

		public static bool IsGranada(GuiTheme theme)
		{
			return theme == Granada || theme == GranadaWizard;
		}

		public string Name
		{
			get { return _name; }
		}

		public Color BaseColor
		{
			get { return _baseColor; }
			set
			{
				if (_baseColor == value)
					return;
				_baseColor = value;
				if (this == _current)
				{
					if (Changed != null)
						Changed(null, EventArgs.Empty);
					if (RefreshAll != null)
						RefreshAll(null, EventArgs.Empty);
				}
			}
		}

		/// <summary>The named colour, blended from the base colour towards white (light parts) or black (dark parts).</summary>
		public Color GetColor(ThemeColors color)
		{
			switch (color)
			{
				case ThemeColors.BaseColor:
				case ThemeColors.Theme2:
					return _baseColor;
				case ThemeColors.Dark:
					return Blend(_baseColor, Color.Black, 0.4);
				case ThemeColors.GroupBoxFrame:
				case ThemeColors.CoreBackColorMid:
					return Blend(_baseColor, Color.White, 0.5);
				case ThemeColors.PanelLight:
				case ThemeColors.ToolbarPanel:
				case ThemeColors.StatusBar:
				case ThemeColors.InstructionsPanel:
				case ThemeColors.DIALOG_BUTTONS:
					return Blend(_baseColor, Color.White, 0.75);
				case ThemeColors.WindowFore:
					return Color.Black;
				case ThemeColors.InputBackground:
				case ThemeColors.LightCanvas:
				case ThemeColors.PageColor:
					return Blend(_baseColor, Color.White, 0.95);
				default:
					return Blend(_baseColor, Color.White, 0.88);
			}
		}

		private static Color Blend(Color from, Color to, double amount)
		{
			return Color.FromArgb(
				(int)(from.R + (to.R - from.R) * amount),
				(int)(from.G + (to.G - from.G) * amount),
				(int)(from.B + (to.B - from.B) * amount));
		}

		public override string ToString()
		{
			return _name;
		}

		/// <summary>A theme of the wizard container, whose base colour the user may pick.</summary>
		public class WizardTheme : GuiTheme
		{
			public WizardTheme(string name, Color baseColor)
				: base(name, baseColor)
			{
			}
		}
	}
}
