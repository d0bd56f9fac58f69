/*
 * Event data pairing a newly selected side with the side that was assigned before the click.
 */
namespace ZalleRo.FittingApp.Fentanix
{
    using System;
    using ZalleRo.AppFramework;

    public class SideClickEventArgs : EventArgs
    {
        // Fields
        public Side SelectedSide;
        public Side UnselectedSide;

        // Methods
        public SideClickEventArgs(Side selectedSide, Side unselectedSide)
        {
            this.SelectedSide = selectedSide;
            this.UnselectedSide = unselectedSide;
        }
    }
}
