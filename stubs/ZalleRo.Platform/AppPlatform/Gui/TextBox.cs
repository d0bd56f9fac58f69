// Stand-in for the platform's text box: a WinForms text box with disabled colours, an input type and an edit state to restore.
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class TextBox : System.Windows.Forms.TextBox
	{
		private Color _disabledBackColor = SystemColors.Control;
		private Color _disabledForeColor = SystemColors.GrayText;
		private Color _enabledBackColor;
		private Color _enabledForeColor;
		private InputType _inputType = InputType.Text;

		public Color DisabledBackColor
		{
			get { return _disabledBackColor; }
			set { _disabledBackColor = value; ApplyColors(); }
		}

		public Color DisabledForeColor
		{
			get { return _disabledForeColor; }
			set { _disabledForeColor = value; ApplyColors(); }
		}

		/// <summary>Integer accepts only digits and a leading minus.</summary>
		public InputType InputType
		{
			get { return _inputType; }
			set { _inputType = value; }
		}

		/// <summary>As on Windows, setting the text it already has (null standing for empty) changes nothing and raises no TextChanged.</summary>
		public override string Text
		{
			get { return base.Text; }
			set
			{
				if (base.Text != (value ?? ""))
					base.Text = value;
			}
		}

		/// <summary>As Windows counts them: an empty box has one line.</summary>
		public int NumberOfLines
		{
			get { return System.Math.Max(1, Lines.Length); }
		}

		/// <summary>The text and selection; setting it puts them back.</summary>
		public EditState EditState
		{
			get { return new EditState(Text, SelectionStart, SelectionLength); }
			set
			{
				if (value == null) return;
				Text = value.Text;
				Select(System.Math.Min(value.SelectionStart, TextLength), value.SelectionLength);
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (_inputType == InputType.Integer && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)
				&& !(e.KeyChar == '-' && SelectionStart == 0 && !Text.StartsWith("-")))
			{
				e.Handled = true;
			}
			base.OnKeyPress(e);
		}

		protected override void OnEnabledChanged(System.EventArgs e)
		{
			base.OnEnabledChanged(e);
			ApplyColors();
		}

		private void ApplyColors()
		{
			if (Enabled)
			{
				if (!_enabledBackColor.IsEmpty) BackColor = _enabledBackColor;
				if (!_enabledForeColor.IsEmpty) ForeColor = _enabledForeColor;
			}
			else
			{
				if (_enabledBackColor.IsEmpty)
				{
					_enabledBackColor = BackColor;
					_enabledForeColor = ForeColor;
				}
				BackColor = _disabledBackColor;
				ForeColor = _disabledForeColor;
			}
		}
	}
}
