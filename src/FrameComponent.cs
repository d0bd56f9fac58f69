/*
 * Publishes one GUI container under the IGuiContainer interface name via the IComponent contract;
 * Init creates it, GetInterface returns it, and Clear drops it, so GetInterface yields null before
 * Init or after Clear.
 */
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform;
using ZalleRo.AppFramework.Utils.ComponentManagement;


namespace ZalleRo.FittingApp.Fentanix
{
  /// <summary>
  /// You can register your component here.
  /// </summary>
  public class FrameComponent : IComponent
  {
    private static readonly string _InterfaceName = typeof(IGuiContainer).Name;

    private FentanixGuiContainer _FentanixGuiContainer;

    #region Implementation of IComponent


    public string[] GetInterfaceNames()
    {
      return new string[] { _InterfaceName };
    }

    public object GetInterface(string sInterfaceName)
    {
      // Compared by exact, case-sensitive string equality against the type's simple name.
      if (sInterfaceName == _InterfaceName)
      {
        return _FentanixGuiContainer;
      }

      throw new ChinookBaseException( "Invalid interface \"{0}\".", sInterfaceName );
    }

    public void Init()
    {
      _FentanixGuiContainer = new FentanixGuiContainer();
    }

    public void Clear()
    {
      _FentanixGuiContainer = null;
    }

    #endregion
  }
}
