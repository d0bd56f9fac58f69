// Stand-in for the platform's mode selector: three buttons side by side (left, centre, right) of which one is selected.
using System;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class ModeSelector : System.Windows.Forms.UserControl
	{
		private readonly RadioButton[] _buttons = new RadioButton[3];
		private SelectorValue _selector = SelectorValue.Left;

		public event EventHandler SelectorChanged;

		public ModeSelector()
		{
			for (int i = 0; i < _buttons.Length; i++)
			{
				RadioButton button = new RadioButton();
				button.Appearance = Appearance.Button;
				button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				button.Tag = (SelectorValue)i;
				button.CheckedChanged += new EventHandler(OnButtonCheckedChanged);
				_buttons[i] = button;
				Controls.Add(button);
			}
			_buttons[0].Checked = true;
		}

		public string TextLeft
		{
			get { return _buttons[0].Text; }
			set { _buttons[0].Text = value; }
		}

		public string TextCenter
		{
			get { return _buttons[1].Text; }
			set { _buttons[1].Text = value; }
		}

		public string TextRight
		{
			get { return _buttons[2].Text; }
			set { _buttons[2].Text = value; }
		}

		public SelectorValue Selector
		{
			get { return _selector; }
			set { _buttons[(int)value].Checked = true; }
		}

		/// <summary>Enables or disables the button of one position.</summary>
		public void Enable(SelectorValue position, bool enable)
		{
			_buttons[(int)position].Enabled = enable;
		}

		private void OnButtonCheckedChanged(object sender, EventArgs e)
		{
			RadioButton button = (RadioButton)sender;
			if (!button.Checked) return;
			SelectorValue value = (SelectorValue)button.Tag;
			if (value == _selector) return;
			_selector = value;
			if (SelectorChanged != null) SelectorChanged(this, EventArgs.Empty);
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			int width = Width / 3;
			for (int i = 0; i < _buttons.Length; i++)
			{
				// Adding the buttons in the constructor lays out before all of them exist.
				if (_buttons[i] == null) continue;
				_buttons[i].SetBounds(i * width, 0, i == 2 ? Width - 2 * width : width, Height);
			}
		}
	}
}
