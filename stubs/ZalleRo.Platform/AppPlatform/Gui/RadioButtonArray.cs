// Stand-in for the platform's radio button array: a label over a column of radio buttons; the visible buttons are stacked under the label.
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class RadioButtonArray : Panel
	{
		private const int ButtonCount = 8;

		public Label label;
		public RadioButton[] buttons;

		public RadioButtonArray()
		{
			label = new Label();
			label.Name = "label";
			label.AutoSize = false;
			Controls.Add(label);
			buttons = new RadioButton[ButtonCount];
			for (int i = 0; i < ButtonCount; i++)
			{
				buttons[i] = new RadioButton();
				buttons[i].Name = "radioButton" + i;
				buttons[i].Visible = false;
				buttons[i].VisibleChanged += delegate { PerformLayout(); };
				Controls.Add(buttons[i]);
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			// Adding the controls in the constructor lays out before all of them exist.
			if (label == null || buttons == null) return;
			System.Drawing.Rectangle area = DisplayRectangle;
			int row = System.Math.Max(label.PreferredHeight, 20);
			int y = area.Top;
			label.SetBounds(area.Left, y, area.Width, row);
			y += row;
			foreach (RadioButton button in buttons)
			{
				if (button == null || (!button.Visible && Visible)) continue;
				button.SetBounds(area.Left + 4, y, area.Width - 4, row);
				y += row;
			}
		}
	}
}
