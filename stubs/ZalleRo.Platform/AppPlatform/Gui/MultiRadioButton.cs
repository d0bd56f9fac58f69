// Stand-in for the platform's multi radio button: a panel holding a column of radio buttons, one per item, of which one is checked.
using System;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class MultiRadioButton : Panel
	{
		private readonly LayoutCollection<RadioButton> _items;
		private int _itemHeight = 20;

		/// <summary>Raised when another item is checked; the event's control is its radio button.</summary>
		public event ControlEventHandler CheckedChanged;

		public MultiRadioButton()
		{
			_items = new LayoutCollection<RadioButton>(this);
		}

		public LayoutCollection<RadioButton> Items
		{
			get { return _items; }
		}

		public RadioButton CheckedItem
		{
			get
			{
				foreach (RadioButton button in _items)
				{
					if (button.Checked) return button;
				}
				return null;
			}
		}

		public RadioButton AddItem(string text, object tag)
		{
			RadioButton button = new RadioButton();
			button.Text = text;
			button.Tag = tag;
			button.CheckedChanged += new EventHandler(OnItemCheckedChanged);
			_items.Add(button);
			return button;
		}

		/// <summary>Checks the item whose tag equals tag.</summary>
		public void SetCheckedItem(object tag)
		{
			foreach (RadioButton button in _items)
			{
				button.Checked = Equals(button.Tag, tag);
			}
		}

		private void OnItemCheckedChanged(object sender, EventArgs e)
		{
			RadioButton button = (RadioButton)sender;
			if (button.Checked && CheckedChanged != null) CheckedChanged(this, new ControlEventArgs(button));
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			System.Drawing.Rectangle area = DisplayRectangle;
			int y = area.Top;
			foreach (RadioButton button in _items)
			{
				button.SetBounds(area.Left, y, area.Width, _itemHeight);
				y += _itemHeight;
			}
		}
	}
}
