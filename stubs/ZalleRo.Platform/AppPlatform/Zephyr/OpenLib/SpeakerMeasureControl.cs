// Stand-in for the platform's speaker test control: a caption, a play button and a level meter.
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Zephyr.OpenLib
{
	public class SpeakerMeasureControl : UserControl
	{
		private readonly Label _label;
		private string _speakerId;

		public SpeakerMeasureControl()
		{
			_label = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 18 };
			PlayButton = new PlayButton { Dock = DockStyle.Left, Width = 32 };
			InputLevelControl = new InputLevelControl { Dock = DockStyle.Fill };
			Controls.Add(InputLevelControl);
			Controls.Add(PlayButton);
			Controls.Add(_label);
		}

		public PlayButton PlayButton { get; }
		public InputLevelControl InputLevelControl { get; }

		public string LabelText
		{
			get { return _label.Text; }
			set { _label.Text = value; }
		}

		/// <summary>The speaker; the play button carries it in its Tag.</summary>
		public string SpeakerId
		{
			get { return _speakerId; }
			set
			{
				_speakerId = value;
				PlayButton.Tag = value;
			}
		}
	}
}
