// Stand-in for the platform's default control styles (colours of common controls and toolbar buttons).
using System.Drawing;

namespace ZalleRo.AppPlatform.GuiFramework
{
	public class DefaultStyles
	{
		private readonly CommonStyle _common = new CommonStyle();
		private readonly ToolBarButtonStyle _toolBarButton = new ToolBarButtonStyle();

		public CommonStyle Common
		{
			get { return _common; }
		}

		public ToolBarButtonStyle ToolBarButton
		{
			get { return _toolBarButton; }
		}

		public class CommonStyle
		{
			public CommonStyle()
			{
				DisabledForeColor = SystemColors.GrayText;
			}

			public Color DisabledForeColor { get; set; }
		}

		public class ToolBarButtonStyle
		{
			public ToolBarButtonStyle()
			{
				BorderColor = SystemColors.ControlDark;
			}

			public Color BorderColor { get; set; }
		}
	}
}
