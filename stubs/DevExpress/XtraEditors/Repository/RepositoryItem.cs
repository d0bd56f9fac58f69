// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItem: the settings and events of an editor kind, from which editors (e.g. in tree list cells) are made.
using System;
using System.ComponentModel;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItem : Component, ISupportInitialize
	{
		private readonly AppearanceObject _appearance = new AppearanceObject();
		private readonly AppearanceObject _appearanceDisabled = new AppearanceObject();
		private readonly UserLookAndFeel _lookAndFeel = new UserLookAndFeel();

		public event EventHandler EditValueChanged;
		public event ChangingEventHandler EditValueChanging;
		public event CancelEventHandler Validating;
		public event CustomDisplayTextEventHandler CustomDisplayText;
		public event ConvertEditValueEventHandler FormatEditValue;
		public event ConvertEditValueEventHandler ParseEditValue;

		public RepositoryItem()
		{
			AllowFocused = true;
		}

		public string Name { get; set; }
		public object Tag { get; set; }
		public bool ReadOnly { get; set; }
		public bool AllowFocused { get; set; }
		public BorderStyles BorderStyle { get; set; }

		public AppearanceObject Appearance
		{
			get { return _appearance; }
		}

		public AppearanceObject AppearanceDisabled
		{
			get { return _appearanceDisabled; }
		}

		public UserLookAndFeel LookAndFeel
		{
			get { return _lookAndFeel; }
		}

		/// <summary>Makes an editor of this kind.</summary>
		public virtual BaseEdit CreateEditor()
		{
			TextEdit edit = new TextEdit();
			edit.SetProperties(this);
			return edit;
		}

		/// <summary>The text shown for a value: formatted, then customised by CustomDisplayText.</summary>
		public virtual string GetDisplayText(object sender, object editValue)
		{
			ConvertEditValueEventArgs format = new ConvertEditValueEventArgs(editValue);
			RaiseFormatEditValue(sender, format);
			string text = format.Value == null || format.Value is DBNull ? string.Empty : Convert.ToString(format.Value);
			if (CustomDisplayText != null)
			{
				CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(editValue, text);
				CustomDisplayText(sender, e);
				text = e.DisplayText;
			}
			return text;
		}

		public string GetDisplayText(object editValue)
		{
			return GetDisplayText(this, editValue);
		}

		public void RaiseFormatEditValue(ConvertEditValueEventArgs e)
		{
			RaiseFormatEditValue(this, e);
		}

		public void RaiseFormatEditValue(object sender, ConvertEditValueEventArgs e)
		{
			if (FormatEditValue != null)
				FormatEditValue(sender, e);
		}

		public void RaiseParseEditValue(object sender, ConvertEditValueEventArgs e)
		{
			if (ParseEditValue != null)
				ParseEditValue(sender, e);
		}

		internal void RaiseEditValueChanged(object sender)
		{
			if (EditValueChanged != null)
				EditValueChanged(sender, EventArgs.Empty);
		}

		internal void RaiseEditValueChanging(object sender, ChangingEventArgs e)
		{
			if (EditValueChanging != null)
				EditValueChanging(sender, e);
		}

		internal void RaiseValidating(object sender, CancelEventArgs e)
		{
			if (Validating != null)
				Validating(sender, e);
		}

		/// <summary>
		/// Empty in this stub; in DevExpress, BeginInit and EndInit hold back change notifications
		/// while a batch of settings is applied.
		/// </summary>
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
