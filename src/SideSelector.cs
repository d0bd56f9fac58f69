using System;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppFramework;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Choice of the ear a screen works on: right, both or left (the right ear is shown on the
	/// left, as seen facing the client). Enable limits the choice to the fitted sides; Binaural
	/// false hides "both".
	/// </summary>
	public class SideSelector : UserControl
	{
		#region Fields

		private Side _selectedSide = Side.Both;
		private Side _enabledSides = Side.Both;
		private bool _binaural = true;

		#endregion

		#region Controls

		private RadioButton radioButtonRight;
		private RadioButton radioButtonBoth;
		private RadioButton radioButtonLeft;

		#endregion

		public event EventHandler SelectedSideChanged;

		public SideSelector()
		{
			InitializeComponent();
			UpdateButtons();
		}

		#region Properties

		public Side SelectedSide
		{
			get { return _selectedSide; }
			set
			{
				if (value == null || value == _selectedSide)
					return;
				_selectedSide = value;
				UpdateButtons();
				if (SelectedSideChanged != null)
					SelectedSideChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>Whether "both" can be chosen.</summary>
		public bool Binaural
		{
			get { return _binaural; }
			set
			{
				_binaural = value;
				UpdateButtons();
			}
		}

		#endregion

		#region Methods

		/// <summary>Lets only the given sides be chosen; "both" needs both sides.</summary>
		public void Enable(Side sides)
		{
			_enabledSides = sides ?? Side.NotSet;
			UpdateButtons();
		}

		/// <summary>Lets one side be chosen or not; "both" needs both sides.</summary>
		public void Enable(Side side, bool enable)
		{
			Enable(enable ? _enabledSides | side : _enabledSides & side.OtherSide);
		}

		private void UpdateButtons()
		{
			radioButtonRight.Enabled = _enabledSides.Contains(Side.Right);
			radioButtonLeft.Enabled = _enabledSides.Contains(Side.Left);
			radioButtonBoth.Enabled = _enabledSides == Side.Both;
			radioButtonBoth.Visible = _binaural;
			radioButtonRight.Checked = _selectedSide == Side.Right;
			radioButtonBoth.Checked = _selectedSide == Side.Both;
			radioButtonLeft.Checked = _selectedSide == Side.Left;
		}

		private void radioButton_Click(object sender, EventArgs e)
		{
			if (sender == radioButtonRight)
				SelectedSide = Side.Right;
			else if (sender == radioButtonLeft)
				SelectedSide = Side.Left;
			else
				SelectedSide = Side.Both;
		}

		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.radioButtonRight = new RadioButton();
			this.radioButtonBoth = new RadioButton();
			this.radioButtonLeft = new RadioButton();
			this.SuspendLayout();
			//
			// radioButtonRight
			//
			this.radioButtonRight.Appearance = Appearance.Button;
			this.radioButtonRight.AutoCheck = false;
			this.radioButtonRight.Dock = DockStyle.Left;
			this.radioButtonRight.ForeColor = Color.DarkRed;
			this.radioButtonRight.Name = "radioButtonRight";
			this.radioButtonRight.Text = GuiStrings.GetString("Side.Right");
			this.radioButtonRight.TextAlign = ContentAlignment.MiddleCenter;
			this.radioButtonRight.Width = 60;
			this.radioButtonRight.Click += new EventHandler(this.radioButton_Click);
			//
			// radioButtonBoth
			//
			this.radioButtonBoth.Appearance = Appearance.Button;
			this.radioButtonBoth.AutoCheck = false;
			this.radioButtonBoth.Dock = DockStyle.Fill;
			this.radioButtonBoth.Name = "radioButtonBoth";
			this.radioButtonBoth.Text = GuiStrings.GetString("Side.Both");
			this.radioButtonBoth.TextAlign = ContentAlignment.MiddleCenter;
			this.radioButtonBoth.Click += new EventHandler(this.radioButton_Click);
			//
			// radioButtonLeft
			//
			this.radioButtonLeft.Appearance = Appearance.Button;
			this.radioButtonLeft.AutoCheck = false;
			this.radioButtonLeft.Dock = DockStyle.Right;
			this.radioButtonLeft.ForeColor = Color.DarkBlue;
			this.radioButtonLeft.Name = "radioButtonLeft";
			this.radioButtonLeft.Text = GuiStrings.GetString("Side.Left");
			this.radioButtonLeft.TextAlign = ContentAlignment.MiddleCenter;
			this.radioButtonLeft.Width = 60;
			this.radioButtonLeft.Click += new EventHandler(this.radioButton_Click);
			//
			// SideSelector
			//
			this.Controls.Add(this.radioButtonBoth);
			this.Controls.Add(this.radioButtonLeft);
			this.Controls.Add(this.radioButtonRight);
			this.Name = "SideSelector";
			this.Size = new Size(180, 26);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
