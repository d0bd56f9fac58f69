using System;

namespace ZalleRo.FittingApp.Fentanix
{
  /// <summary>
  /// Event data for a view's height change; the value is set once in the constructor and never
  /// changes afterwards.
  /// </summary>
  public class ViewSizeChangedEventArgs : EventArgs
  {
    #region members

    private int _heightChange;

    #endregion

    #region constructors

    /// <summary>
    /// The value may be negative when the view shrinks, and zero is accepted.
    /// </summary>
    public ViewSizeChangedEventArgs(int heightChange)
    {
      _heightChange = heightChange;
    }

    #endregion

    #region properties

    /// <summary>
    /// gets how much height has been changed. The unit is "pixels"
    /// </summary>
    /// <value>changed height</value>
    public int HeightChange
    {
      get { return _heightChange; }
    }

    #endregion
  }
}
