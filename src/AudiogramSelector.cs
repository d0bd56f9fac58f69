using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Gui;
using Button = System.Windows.Forms.Button;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// One button per audiogram curve (air, bone, uncomfortable level, ...): the pressed one names
	/// the curve being edited. A button shows its curve's name in the colours of the ears' lines.
	/// </summary>
	public class AudiogramSelector : UserControl
	{
		#region Fields

		private readonly Dictionary<AudiogramControl.GraphTypes, Button> _buttons = new Dictionary<AudiogramControl.GraphTypes, Button>();
		private AudiogramControl.GraphTypes _selectedGraphType = (AudiogramControl.GraphTypes)(-1);

		#endregion

		public event EventHandler SelectedGraphTypeChanged;

		public AudiogramSelector()
		{
			Name = "AudiogramSelector";
			Size = new Size(100, 90);
		}

		#region Properties

		/// <summary>The selected curve; -1 when none is.</summary>
		public AudiogramControl.GraphTypes SelectedGraphType
		{
			get { return _selectedGraphType; }
			set
			{
				if (value == _selectedGraphType)
					return;
				_selectedGraphType = value;
				UpdateButtons();
				if (SelectedGraphTypeChanged != null)
					SelectedGraphTypeChanged(this, EventArgs.Empty);
			}
		}

		#endregion

		#region Methods

		/// <summary>Adds the button of a curve, or updates it; lines are the curve's lines of the two ears.</summary>
		public void InitButton(AudiogramControl.GraphTypes graphType, GraphLine[] lines)
		{
			Button button;
			if (!_buttons.TryGetValue(graphType, out button))
			{
				button = new Button();
				button.Dock = DockStyle.Top;
				button.Height = 28;
				button.Name = "button" + graphType;
				button.Tag = graphType;
				button.Click += new EventHandler(button_Click);
				_buttons.Add(graphType, button);
				Controls.Add(button);
				button.BringToFront();
			}
			button.Text = GuiStrings.GetString("Audiogram." + graphType);
			GraphLine line = lines != null && lines.Length > 0 ? lines[0] : null;
			button.ForeColor = line != null && line.ColorPen != Color.Empty ? line.ColorPen : SystemColors.ControlText;
			UpdateButtons();
		}

		private void UpdateButtons()
		{
			foreach (KeyValuePair<AudiogramControl.GraphTypes, Button> pair in _buttons)
			{
				bool selected = pair.Key == _selectedGraphType;
				pair.Value.Font = new Font(Font, selected ? FontStyle.Bold : FontStyle.Regular);
				pair.Value.FlatStyle = selected ? FlatStyle.Flat : FlatStyle.Standard;
			}
		}

		private void button_Click(object sender, EventArgs e)
		{
			SelectedGraphType = (AudiogramControl.GraphTypes)((Button)sender).Tag;
		}

		#endregion
	}
}
