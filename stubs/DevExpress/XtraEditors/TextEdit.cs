// Stand-in for DevExpress.XtraEditors.TextEdit: a text editor, on a WinForms TextBox.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class TextEdit : BaseEdit
	{
		private readonly TextBox _textBox = new TextBox();
		private bool _updating;

		public TextEdit()
		{
			_textBox.Dock = DockStyle.Fill;
			_textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			_textBox.TextChanged += delegate
			{
				if (!_updating)
					OnTextChanged(EventArgs.Empty);
			};
			_textBox.KeyDown += delegate(object sender, KeyEventArgs e) { OnKeyDown(e); };
			_textBox.Click += delegate { OnEditorClick(); };
			Controls.Add(_textBox);
			Size = new Size(100, 20);
		}

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemTextEdit();
		}

		/// <summary>The text box that shows and takes the text.</summary>
		protected TextBox TextBox
		{
			get { return _textBox; }
		}

		public override string Text
		{
			get { return _textBox.Text; }
			set { _textBox.Text = value; }
		}

		protected override void OnPropertiesChanged()
		{
			RepositoryItemButtonEdit buttonEdit = Properties as RepositoryItemButtonEdit;
			_textBox.ReadOnly = Properties.ReadOnly || (buttonEdit != null && buttonEdit.TextEditStyle != TextEditStyles.Standard);
			// A transparent colour is skipped because a WinForms TextBox throws on a transparent
			// BackColor, so the text area stays opaque; the DevExpress TextEdit can show a
			// transparent background.
			if (Properties.Appearance.Options.UseBackColor && Properties.Appearance.BackColor != Color.Transparent)
				_textBox.BackColor = Properties.Appearance.BackColor;
			if (Properties.Appearance.Options.UseForeColor)
				_textBox.ForeColor = Properties.Appearance.ForeColor;
			base.OnPropertiesChanged();
		}

		protected override void UpdateDisplay()
		{
			_updating = true;
			_textBox.Text = DisplayText;
			_updating = false;
			base.UpdateDisplay();
		}

		/// <summary>Called when the text area is clicked.</summary>
		protected virtual void OnEditorClick()
		{
		}

		internal override bool DoValidate()
		{
			if (!base.DoValidate())
				return false;
			if (!_textBox.ReadOnly && _textBox.Text != DisplayText)
			{
				ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(_textBox.Text);
				Properties.RaiseParseEditValue(this, e);
				EditValue = e.Value;
			}
			return true;
		}
	}
}
