/*
 * Corner bit flags: the four single corners are 1, 2, 4 and 8, and the named members OR them
 * together.
 */
using System;

namespace ZalleRo.FittingApp.Fentanix
{
    [Flags]
    public enum Corner
    {
        None,
        TopLeft,
        TopRight,
        BottomLeft = 4,
        BottomRight = 8,
        /// <summary>
        /// All is 1 | 2 | 4 | 8 = 15; the pair names below combine two corners, and
        /// AllButBottomRight is 7.
        /// </summary>
        All = TopLeft | TopRight | BottomLeft | BottomRight,
        TopLeftBottomRight = TopLeft | BottomRight,
        TopRightBottomLeft = TopRight | BottomLeft,
        TopRightBottomRight = TopRight | BottomRight,
        TopLeftBottomLeft = TopLeft | BottomLeft,
        TopRightTopLeft = TopRight | TopLeft,
        BottomRightBottomLeft = BottomRight | BottomLeft,
        AllButBottomRight = TopLeft | TopRight | BottomLeft
    }
}
