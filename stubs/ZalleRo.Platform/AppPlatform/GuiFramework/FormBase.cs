// Stand-in for the platform's form (screen) base: a user control that the form manager opens in its
// container, updates, reloads and closes, raising the matching events through the virtual On... methods.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.GuiFramework
{
	public class FormBase : ScalableUserControl, IFormBase
	{
		private bool _isOpen;

		public event EventHandler Opening;
		public event EventHandler Opened;
		public event EventHandler Reloading;
		public event CancelEventHandler Closing;
		public event EventHandler Closed;
		public event UpdateEventHandler UpdatingData;

		public Control Control
		{
			get { return this; }
		}

		/// <summary>True between Open and Close.</summary>
		public bool IsOpen
		{
			get { return _isOpen; }
		}

		public void UpdateData()
		{
			UpdateData(new UpdateEventArgs());
		}

		public void UpdateData(UpdateEventArgs e)
		{
			OnUpdatingData(e);
		}

		public void Reload()
		{
			OnReloading(EventArgs.Empty);
		}

		/// <summary>Called by the form manager, or by a dialog hosting the form, before the form is shown.</summary>
		public void Open()
		{
			OnOpening(EventArgs.Empty);
			_isOpen = true;
			// A modal dialog hosting the form opens it in its load; the form is opened once the dialog shows.
			Form host = FindForm();
			if (host != null && host.Modal)
				host.Shown += HostShown;
		}

		private void HostShown(object sender, EventArgs e)
		{
			((Form)sender).Shown -= HostShown;
			if (_isOpen)
				NotifyOpened();
		}

		/// <summary>Called by the form manager after the form is shown, and when a modal dialog hosting the form shows.</summary>
		internal void NotifyOpened()
		{
			OnOpened(EventArgs.Empty);
		}

		/// <summary>Asks the form whether it may close; false when a handler cancelled.</summary>
		internal bool QueryClose()
		{
			CancelEventArgs e = new CancelEventArgs();
			OnClosing(e);
			return !e.Cancel;
		}

		/// <summary>Called by the form manager after the form left its container.</summary>
		internal void NotifyClosed()
		{
			_isOpen = false;
			OnClosed(EventArgs.Empty);
		}

		/// <summary>Closes an open form (a dialog hosting it calls this); nothing when it is not open or a handler cancels.</summary>
		public void Close()
		{
			if (!_isOpen)
				return;
			if (QueryClose())
				NotifyClosed();
		}

		/// <summary>True when the form manager keeps the form for reuse after it closes.</summary>
		public bool CanCache { get; set; }

		/// <summary>The navigation control that moves to and from the form; null when a dialog hosts it.</summary>
		[DefaultValue(null)]
		public Control Navigator { get; set; }

		protected virtual void OnOpening(EventArgs e)
		{
			if (Opening != null)
				Opening(this, e);
		}

		protected virtual void OnOpened(EventArgs e)
		{
			if (Opened != null)
				Opened(this, e);
		}

		protected virtual void OnReloading(EventArgs e)
		{
			if (Reloading != null)
				Reloading(this, e);
		}

		protected virtual void OnClosing(CancelEventArgs e)
		{
			if (Closing != null)
				Closing(this, e);
		}

		protected virtual void OnClosed(EventArgs e)
		{
			if (Closed != null)
				Closed(this, e);
		}

		protected virtual void OnUpdatingData(UpdateEventArgs e)
		{
			if (UpdatingData != null)
				UpdatingData(this, e);
		}
	}
}
