// Stand-in for the platform's choice of the rounded corners of a control.
using System;

namespace ZalleRo.AppPlatform.Gui
{
	[Flags]
	public enum RoundEdgeStyles
	{
		None = 0,
		NoEdge = 0,
		TopLeft = 1,
		RoundTopLeft = 1,
		TopRight = 2,
		RoundTopRight = 2,
		BottomLeft = 4,
		RoundBottomLeft = 4,
		BottomRight = 8,
		RoundBottomRight = 8,
		Top = TopLeft | TopRight,
		Bottom = BottomLeft | BottomRight,
		Bot = Bottom,
		Left = TopLeft | BottomLeft,
		LeftSide = Left,
		Right = TopRight | BottomRight,
		RightSide = Right,
		RoundTopBottomLeft = Left,
		All = Top | Bottom,
		Round = All,
		Default = All,
	}
}
