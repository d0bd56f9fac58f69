using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Data grid view whose rows cannot be selected.
	/// </summary>
	internal class CustomDataGridView : DataGridView
	{
		public CustomDataGridView()
		{
		}

		/// <summary>
		/// Ignoring the request keeps every row unselected.
		/// </summary>
		protected override void SetSelectedRowCore(int rowIndex, bool selected)
		{
		}
	}
}
