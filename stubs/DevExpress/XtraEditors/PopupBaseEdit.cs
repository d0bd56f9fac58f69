// Stand-in for DevExpress.XtraEditors.PopupBaseEdit: a button editor that opens a drop-down window.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class PopupBaseEdit : ButtonEdit, IPopupControl
	{
		private ToolStripDropDown _popup;
		private bool _accepted;

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemPopupBase();
		}

		public new RepositoryItemPopupBase Properties
		{
			get { return (RepositoryItemPopupBase)base.Properties; }
		}

		/// <summary>The open drop-down window, or null.</summary>
		public Control PopupWindow
		{
			get { return _popup; }
		}

		internal bool IsPopupOpen
		{
			get { return _popup != null && _popup.Visible; }
		}

		/// <summary>Opens the drop-down, unless QueryPopUp cancels it.</summary>
		public void ShowPopup()
		{
			if (IsPopupOpen || Properties.ReadOnly)
				return;
			if (!Properties.RaiseQueryPopUp(this))
				return;
			Control content = CreatePopupContent();
			if (content == null)
				return;
			_accepted = false;
			// The drop-down is a WinForms ToolStripDropDown hosting the content control, not the
			// DevExpress popup form; its Closed handler clears the host, releases the content,
			// then raises CloseUp.
			_popup = new ToolStripDropDown();
			_popup.AutoSize = true;
			_popup.Padding = Padding.Empty;
			ToolStripControlHost host = new ToolStripControlHost(content);
			host.Margin = Padding.Empty;
			host.Padding = Padding.Empty;
			host.AutoSize = false;
			host.Size = content.Size;
			_popup.Items.Add(host);
			ConfigurePopup(_popup);
			ToolStripDropDown popup = _popup;
			popup.Closed += delegate
			{
				popup.Items.Clear();
				ReleasePopupContent(content);
				OnPopupClosed(_accepted);
				Properties.RaiseCloseUp(this);
			};
			popup.Show(this, new Point(0, Height));
			Properties.RaisePopup(this);
		}

		/// <summary>Closes the drop-down and takes its value.</summary>
		public void ClosePopup()
		{
			if (!IsPopupOpen)
				return;
			_accepted = true;
			_popup.Close();
		}

		/// <summary>Closes the drop-down and keeps the value.</summary>
		public void CancelPopup()
		{
			if (!IsPopupOpen)
				return;
			_accepted = false;
			_popup.Close();
		}

		/// <summary>The control shown in the drop-down.</summary>
		protected virtual Control CreatePopupContent()
		{
			return null;
		}

		protected virtual void ConfigurePopup(ToolStripDropDown popup)
		{
		}

		protected virtual void ReleasePopupContent(Control content)
		{
		}

		protected virtual void OnPopupClosed(bool accepted)
		{
		}

		protected override void OnButtonClick(EditorButton button)
		{
			if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown)
			{
				if (IsPopupOpen)
					CancelPopup();
				else
					ShowPopup();
			}
		}

		protected override void OnEditorClick()
		{
			if (Properties.TextEditStyle != TextEditStyles.Standard && !IsPopupOpen)
				ShowPopup();
		}
	}
}
