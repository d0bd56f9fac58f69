// Stand-in for the platform's named colours of a GUI theme.
namespace ZalleRo
{
	public enum ThemeColors
	{
		Back,
		Background,
		Background2,
		BaseColor,
		CoreBackColorMid,
		DIALOG_BUTTONS,
		DIALOG_FORM,
		Dark,
		GroupBoxBackground,
		GroupBoxFrame,
		InputBackground,
		InstructionsPanel,
		LightCanvas,
		MainPanelBackground,
		PageColor,
		PanelBackground,
		PanelLight,
		StatusBar,
		Theme2,
		ToolbarPanel,
		WindowBack,
		WindowFore
	}
}
