/*
 * Event data naming a side and a list of product IDs, plus a Canceled flag that handlers can set
 * and the code raising the event can read back.
 */
namespace ZalleRo.FittingApp.Fentanix
{
  using System;
  using AppFramework    = ZalleRo.AppFramework;

  public class SelectedHiEventArgs : EventArgs
  {
    private AppFramework.Side _side = AppFramework.Side.NotSet;
    private string[] _hiProductIDs;
    private bool _canceled = false;

    public SelectedHiEventArgs(AppFramework.Side side, string[] hiProductIDs)
    {
      _side = side;
      // Null or empty input gives an empty array, so HiProductIDs is never null.
      if (hiProductIDs != null && hiProductIDs.Length > 0)
      {
        // The copy keeps later changes to the caller's array out of this object, but the getter
        // returns the stored array, so handlers can still change its elements.
        _hiProductIDs = new string[hiProductIDs.Length];
        hiProductIDs.CopyTo(_hiProductIDs, 0);
      }
      else
      {
        _hiProductIDs = new String[0];
      }
    }

    public AppFramework.Side Side
    {
      get { return _side; }
    }

    public string[] HiProductIDs
    {
      get { return _hiProductIDs; }
    }

    public bool Canceled
    {
      get { return _canceled; }
      set { _canceled = value;}
    }
  }
}
