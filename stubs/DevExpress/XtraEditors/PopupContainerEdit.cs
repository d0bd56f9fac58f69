// Stand-in for DevExpress.XtraEditors.PopupContainerEdit: an editor whose drop-down shows a PopupContainerControl.
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class PopupContainerEdit : PopupBaseEdit
	{
		private Control _contentParent;

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemPopupContainerEdit();
		}

		public new RepositoryItemPopupContainerEdit Properties
		{
			get { return (RepositoryItemPopupContainerEdit)base.Properties; }
		}

		protected override Control CreatePopupContent()
		{
			PopupContainerControl content = Properties.PopupControl;
			if (content == null)
				return null;
			_contentParent = content.Parent;
			content.OwnerEdit = this;
			content.Visible = true;
			return content;
		}

		protected override void ConfigurePopup(ToolStripDropDown popup)
		{
			// Only CloseOnOuterMouseClick shapes the drop-down in this stub; CloseOnLostFocus,
			// PopupSizeable and ShowPopupCloseButton change nothing here, though DevExpress acts
			// on them.
			popup.AutoClose = Properties.CloseOnOuterMouseClick;
		}

		protected override void ReleasePopupContent(Control content)
		{
			content.Visible = false;
			if (_contentParent != null)
				_contentParent.Controls.Add(content);
		}

		protected override void OnPopupClosed(bool accepted)
		{
			if (accepted)
			{
				object value = Properties.RaiseQueryResultValue(this, EditValue);
				if (!Equals(value, EditValue))
					EditValue = value;
				else
				{
					// The value object itself was changed: show its new text and report the change.
					IsModified = true;
					UpdateDisplay();
					OnEditValueChanged();
				}
			}
		}
	}
}
