/*
 * Bit flags held in a short, so states combine; Undef means no flag is set.
 */
using System;

namespace ZalleRo.FittingApp.Fentanix
{
    [Flags]
    public enum ControlState : short
    {
        Undef = 0,
        MouseHover = 1,
        Selected = 2,
        Marked = 4,
        DropTarget = 8
    }
}
