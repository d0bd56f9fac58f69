// Stand-in for the platform's in-application help under the short name that the module's code uses
// next to System.Windows.Forms; it is the InAppHelp help.
namespace ZalleRo
{
	public class Help : ZalleRo.AppFramework.Utils.InAppHelp.Help
	{
	}
}
