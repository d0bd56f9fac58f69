// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemPopupBase: settings of an editor with a drop-down.
using System;
using System.ComponentModel;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemPopupBase : RepositoryItemButtonEdit
	{
		public event CancelEventHandler QueryPopUp;
		public event EventHandler Popup;
		/// <summary>
		/// This is a plain EventHandler, whereas DevExpress passes CloseUpEventArgs carrying Value
		/// and AcceptValue.
		/// </summary>
		public event EventHandler CloseUp;

		public RepositoryItemPopupBase()
		{
			Buttons.Clear();
			Buttons.DefaultButton = new Controls.EditorButton(Controls.ButtonPredefines.Combo);
			Buttons.Add(Buttons.DefaultButton);
		}

		internal bool RaiseQueryPopUp(object sender)
		{
			CancelEventArgs e = new CancelEventArgs();
			if (QueryPopUp != null)
				QueryPopUp(sender, e);
			return !e.Cancel;
		}

		internal void RaisePopup(object sender)
		{
			if (Popup != null)
				Popup(sender, EventArgs.Empty);
		}

		internal void RaiseCloseUp(object sender)
		{
			if (CloseUp != null)
				CloseUp(sender, EventArgs.Empty);
		}
	}
}
