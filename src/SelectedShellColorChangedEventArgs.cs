/*
 * Event data pairing a side with a color string, both set only through the constructor.
 */
namespace ZalleRo.FittingApp.Fentanix
{
  using System;
  using AppFramework    = ZalleRo.AppFramework;

  public class SelectedShellColorChangedEventArgs : EventArgs
  {
    private AppFramework.Side _side = AppFramework.Side.NotSet;
    private String _color = String.Empty;

    public SelectedShellColorChangedEventArgs(AppFramework.Side side, String color)
    {
      _side = side;
      // Replaces the String.Empty default, so passing null makes Color null.
      _color = color;
    }

    public AppFramework.Side Side
    {
      get { return _side; }
    }

    public String Color
    {
      get { return _color; }
    }
  }
}
