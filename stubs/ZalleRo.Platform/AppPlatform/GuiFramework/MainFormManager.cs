// Stand-in for the platform's form manager: creates the selected form, shows it in the container
// and closes the previous one, raising FormSelecting, FormReleasing and FormSelected. A form whose
// CanCache is true is kept, hidden, when it closes and shown again when its type is selected; a form
// whose opening throws is disposed.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.GuiFramework
{
	public class MainFormManager : IDisposable
	{
		private static MainFormManager _instance;

		private IFormBase _currentForm;
		private Control _container;
		private readonly Dictionary<Type, IFormBase> _cachedForms = new Dictionary<Type, IFormBase>();

		/// <summary>Raised before a form of another type is selected.</summary>
		public event FormSelectingHandler FormSelecting;

		/// <summary>Raised when the current form may close, before it leaves the container.</summary>
		public event FormReleasingHandler FormReleasing;

		/// <summary>Raised after the new form is shown.</summary>
		public event FormSelectedHandler FormSelected;

		public static MainFormManager Instance
		{
			get
			{
				if (_instance == null)
					_instance = new MainFormManager();
				return _instance;
			}
		}

		public IFormBase CurrentForm
		{
			get { return _currentForm; }
		}

		/// <summary>The control the forms are shown in; the current form moves along when it changes.</summary>
		public Control Container
		{
			get { return _container; }
			set
			{
				if (_container == value)
					return;
				_container = value;
				if (_currentForm != null && _container != null)
					ShowInContainer(_currentForm.Control);
			}
		}

		/// <summary>
		/// Selects a form of the given type: the current form is asked to close (OnClosing), released
		/// (FormReleasing, OnClosed), the new form is created, opened (OnOpening), shown (OnOpened) and
		/// FormSelected is raised. Returns the current form, which stays the old one when it refused to close.
		/// </summary>
		public IFormBase SelectForm(Type formType)
		{
			if (formType == null)
				return _currentForm;
			if (_currentForm != null && _currentForm.GetType() == formType)
				return _currentForm;

			if (FormSelecting != null)
				FormSelecting(this, new FormSelectingEventArgs(formType));

			IFormBase previousForm = _currentForm;
			if (!ReleaseCurrentForm(true))
				return _currentForm;

			IFormBase newForm;
			if (!_cachedForms.TryGetValue(formType, out newForm) || newForm.Control.IsDisposed)
				newForm = (IFormBase)Activator.CreateInstance(formType);
			_cachedForms.Remove(formType);
			FormBase formBase = newForm as FormBase;
			if (formBase != null)
			{
				try
				{
					formBase.Open();
				}
				catch
				{
					formBase.Dispose();
					throw;
				}
			}
			_currentForm = newForm;
			ShowInContainer(newForm.Control);
			if (formBase != null)
				formBase.NotifyOpened();

			if (FormSelected != null)
				FormSelected(this, new FormSelectedEventArgs(previousForm, newForm));
			return newForm;
		}

		/// <summary>Closes the current form; false when it refused to close.</summary>
		public bool CloseCurrentForm()
		{
			return ReleaseCurrentForm(true);
		}

		/// <summary>Reloads the open form.</summary>
		public void ReloadAll()
		{
			if (_currentForm != null)
				_currentForm.Reload();
		}

		public void Dispose()
		{
			ReleaseCurrentForm(false);
			foreach (IFormBase cached in _cachedForms.Values)
				cached.Control.Dispose();
			_cachedForms.Clear();
			_container = null;
			if (_instance == this)
				_instance = null;
		}

		private bool ReleaseCurrentForm(bool cancelPossible)
		{
			IFormBase form = _currentForm;
			if (form == null)
				return true;
			FormBase formBase = form as FormBase;
			if (formBase != null && !formBase.QueryClose() && cancelPossible)
				return false;

			if (FormReleasing != null)
				FormReleasing(this, new FormReleasingEventArgs(form));

			_currentForm = null;
			Control control = form.Control;
			if (control.Parent != null)
				control.Parent.Controls.Remove(control);
			if (formBase != null)
				formBase.NotifyClosed();
			if (formBase != null && formBase.CanCache && cancelPossible)
				_cachedForms[form.GetType()] = form;
			else
				control.Dispose();
			return true;
		}

		private void ShowInContainer(Control control)
		{
			if (_container == null)
				return;
			control.Dock = DockStyle.Fill;
			if (control.Parent != _container)
			{
				if (control.Parent != null)
					control.Parent.Controls.Remove(control);
				_container.Controls.Add(control);
			}
			control.Visible = true;
			control.BringToFront();
		}
	}
}
