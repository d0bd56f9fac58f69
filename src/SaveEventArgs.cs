/*
 * Event data carrying one platform save result, which is set in the constructor and read only
 * afterwards.
 */
namespace ZalleRo.FittingApp.Fentanix
{
  using System;
  using AppPlatform = ZalleRo.AppPlatform;

  public class SaveEventArgs : EventArgs
  {
    private AppPlatform.Facade.Save _result;

    public SaveEventArgs(AppPlatform.Facade.Save result)
    {
      _result = result;
    }

    public AppPlatform.Facade.Save Result
    {
      get { return _result; }
    }
  }

}
