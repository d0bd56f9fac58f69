// Stand-in for the platform's interface of a GUI module that the host loads into its window.
using System.Windows.Forms;

namespace ZalleRo.AppFramework.Utils.ComponentManagement
{
	public interface IGuiContainer
	{
		/// <summary>Builds the module's GUI inside the parent control.</summary>
		bool Init(Control parentControl);

		bool SaveData(bool bCancelPossible);

		bool CleanUp(bool bNoahRequest, bool bCancelPossible);
	}
}
