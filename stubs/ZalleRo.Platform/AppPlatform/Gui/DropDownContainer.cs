// Stand-in for the platform's drop-down container: a panel of controls that drops down under a combo box and closes again.
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class DropDownContainer : System.Windows.Forms.UserControl
	{
		private ToolStripDropDown _dropDown;

		internal void ShowUnder(Control owner)
		{
			Close();
			ToolStripControlHost host = new ToolStripControlHost(this);
			host.Margin = Padding.Empty;
			host.Padding = Padding.Empty;
			host.AutoSize = false;
			host.Size = new System.Drawing.Size(System.Math.Max(Width, owner.Width), Height);
			_dropDown = new ToolStripDropDown();
			_dropDown.Padding = Padding.Empty;
			_dropDown.Items.Add(host);
			_dropDown.Show(owner, new System.Drawing.Point(0, owner.Height));
		}

		/// <summary>Closes the drop-down.</summary>
		public void Close()
		{
			if (_dropDown != null)
			{
				_dropDown.Close();
				_dropDown = null;
			}
		}
	}
}
