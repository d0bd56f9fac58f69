using System;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Modifier control contract with change, enter and leave events, top and bottom labels that
    /// each have an enable flag, a Tag and an integer Increment.
    /// </summary>
    public interface IModifierControl
    {
        event ModifierChangedEventHandler ModifierChanged;
        event EventHandler ModifierEnter;
        event EventHandler ModifierLeave;
        string LabelTop { get; set; }
        string LabelBottom { get; set; }
        bool TopEnabled { get; set; }
        bool BottomEnabled { get; set; }
        object Tag { get; set; }
        int Increment { get; set; }
    }
}
