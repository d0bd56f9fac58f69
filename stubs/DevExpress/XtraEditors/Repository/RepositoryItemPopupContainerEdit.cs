// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit: settings of an editor whose drop-down is a PopupContainerControl.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
	{
		public event QueryResultValueEventHandler QueryResultValue;
		public event QueryDisplayTextEventHandler QueryDisplayText;

		public RepositoryItemPopupContainerEdit()
		{
			CloseOnLostFocus = true;
			CloseOnOuterMouseClick = true;
			PopupSizeable = true;
			ShowPopupCloseButton = true;
		}

		public PopupContainerControl PopupControl { get; set; }
		public bool CloseOnLostFocus { get; set; }
		public bool CloseOnOuterMouseClick { get; set; }
		public bool PopupSizeable { get; set; }
		public bool ShowPopupCloseButton { get; set; }

		public override BaseEdit CreateEditor()
		{
			PopupContainerEdit edit = new PopupContainerEdit();
			edit.SetProperties(this);
			return edit;
		}

		public override string GetDisplayText(object sender, object editValue)
		{
			string text = base.GetDisplayText(sender, editValue);
			if (QueryDisplayText != null)
			{
				QueryDisplayTextEventArgs e = new QueryDisplayTextEventArgs(editValue, text);
				QueryDisplayText(sender, e);
				text = e.DisplayText;
			}
			return text;
		}

		internal object RaiseQueryResultValue(object sender, object value)
		{
			QueryResultValueEventArgs e = new QueryResultValueEventArgs(value);
			if (QueryResultValue != null)
				QueryResultValue(sender, e);
			return e.Value;
		}
	}
}
