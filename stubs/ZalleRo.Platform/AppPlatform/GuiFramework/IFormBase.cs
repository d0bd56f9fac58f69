// Stand-in for the platform's interface of a form (screen) shown by the form manager.
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.GuiFramework
{
	public interface IFormBase
	{
		/// <summary>The control that shows the form.</summary>
		Control Control { get; }

		/// <summary>Writes the pending edits of the form into the data.</summary>
		void UpdateData();

		void UpdateData(UpdateEventArgs e);

		/// <summary>Shows the data again, e.g. after another client was loaded.</summary>
		void Reload();
	}
}
