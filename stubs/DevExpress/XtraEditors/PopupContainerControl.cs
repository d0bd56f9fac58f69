// Stand-in for DevExpress.XtraEditors.PopupContainerControl: a panel shown as the drop-down of a PopupContainerEdit.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	public class PopupContainerControl : Panel, ISupportInitialize
	{
		public PopupContainerControl()
		{
			Visible = false;
			BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		}

		/// <summary>The editor whose drop-down shows this panel now.</summary>
		public PopupContainerEdit OwnerEdit { get; internal set; }

		void ISupportInitialize.BeginInit()
		{
			SuspendLayout();
		}

		void ISupportInitialize.EndInit()
		{
			ResumeLayout(true);
		}
	}
}
