// Stand-in for the platform's choice of the borders a panel draws.
using System;

namespace ZalleRo.AppPlatform.Gui
{
	[Flags]
	public enum BorderVisibility
	{
		None = 0,
		Hidden = 0,
		Left = 1,
		Top = 2,
		Right = 4,
		Bottom = 8,
		TopLeftRight = Top | Left | Right,
		LeftBottomRight = Left | Bottom | Right,
		Surrounding = Left | Top | Right | Bottom,
		Border = Surrounding,
		Normal = Surrounding,
		Enable = Surrounding,
	}
}
