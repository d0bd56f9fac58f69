// Stand-in for DevExpress.XtraEditors.BaseEdit: an editor control that keeps an edit value, shows its display text and raises change events.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class BaseEdit : Control, ISupportInitialize
	{
		private RepositoryItem _properties;
		private object _editValue;

		public event EventHandler EditValueChanged;
		public event ChangingEventHandler EditValueChanging;

		public BaseEdit()
		{
			_properties = CreateRepositoryItem();
		}

		/// <summary>Makes the settings object of a new editor of this kind.</summary>
		protected virtual RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItem();
		}

		/// <summary>Layout waits while the designer sets the properties.</summary>
		public virtual void BeginInit()
		{
			SuspendLayout();
		}

		public virtual void EndInit()
		{
			ResumeLayout();
		}

		public RepositoryItem Properties
		{
			get { return _properties; }
		}

		/// <summary>Gives the editor the settings of a repository item (an editor in a tree list cell).</summary>
		public void SetProperties(RepositoryItem item)
		{
			_properties = item;
			OnPropertiesChanged();
		}

		protected virtual void OnPropertiesChanged()
		{
			UpdateDisplay();
		}

		public virtual object EditValue
		{
			get { return _editValue; }
			set
			{
				if (Equals(_editValue, value))
					return;
				ChangingEventArgs e = new ChangingEventArgs(_editValue, value);
				_properties.RaiseEditValueChanging(this, e);
				if (EditValueChanging != null)
					EditValueChanging(this, e);
				if (e.Cancel)
				{
					UpdateDisplay();
					return;
				}
				_editValue = e.NewValue;
				IsModified = true;
				OnEditValueChanged();
			}
		}

		/// <summary>Sets the value an editor starts with, without change events.</summary>
		internal void LoadValue(object value)
		{
			_editValue = value;
			IsModified = false;
			UpdateDisplay();
		}

		/// <summary>True once the value was changed through the editor.</summary>
		internal bool IsModified { get; set; }

		public BorderStyles BorderStyle
		{
			get { return _properties.BorderStyle; }
			set { _properties.BorderStyle = value; }
		}

		/// <summary>The text shown for the current value.</summary>
		public string DisplayText
		{
			get { return _properties.GetDisplayText(this, _editValue); }
		}

		protected virtual void OnEditValueChanged()
		{
			UpdateDisplay();
			if (EditValueChanged != null)
				EditValueChanged(this, EventArgs.Empty);
			_properties.RaiseEditValueChanged(this);
		}

		/// <summary>Shows the current value.</summary>
		protected virtual void UpdateDisplay()
		{
			Invalidate();
		}

		/// <summary>Takes over what the user typed, if anything; false when the text was refused.</summary>
		internal virtual bool DoValidate()
		{
			CancelEventArgs e = new CancelEventArgs();
			_properties.RaiseValidating(this, e);
			return !e.Cancel;
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			base.OnValidating(e);
			if (!e.Cancel)
				e.Cancel = !DoValidate();
		}
	}
}
