using System.Windows.Forms;
using System.Runtime.CompilerServices;
using ZalleRo.AppFramework.CustomResources;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// InfoBoxControl displays an info button and a line.
    /// </summary>
    public partial class InfoBoxControl : UserControl
    {
    }
}
