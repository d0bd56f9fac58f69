/*
 * Event data carrying one side, which handlers can also change through the setter.
 */
namespace ZalleRo.FittingApp.Fentanix
{
  using System;
  using AppFramework = ZalleRo.AppFramework;

  public class SideEventArgs : EventArgs
  {
    private AppFramework.Side _side = AppFramework.Side.NotSet;

    public SideEventArgs(AppFramework.Side side)
    {
      _side = side;
    }

    public AppFramework.Side Side
    {
      get { return _side; }
      set { _side = value; }
    }
  }

}
