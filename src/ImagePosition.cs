/*
 * Five image placements; Center is zero and so is the default.
 */
using System;

namespace ZalleRo.FittingApp.Fentanix
{
    [FlagsAttribute]
    public enum ImagePosition
    {
        Center,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }
}
