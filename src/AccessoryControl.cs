using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Gui;

using CheckBox = ZalleRo.AppPlatform.Gui.CheckBox;
using Label = ZalleRo.AppPlatform.Gui.Label;
using TextBox = ZalleRo.AppPlatform.Gui.TextBox;


namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// One accessory on the accessories page: a check box to select it and the serial number(s)
	/// of the selected accessory. A control without a side holds one serial number; a control
	/// tied to a side keeps one serial number per ear (two boxes when it serves both ears).
	/// </summary>
	public class AccessoryControl : CaptionPanel
	{
		#region Member
		private readonly CheckBox _checkBoxSelected;
		private readonly Label _labelLeft;
		private readonly Label _labelRight;
		private readonly TextBox _textBoxLeft;
		private readonly TextBox _textBoxRight;

		private string _stringId = string.Empty;
		private Side _side = Side.NotSet;
		private bool _settingSelected;
		#endregion

		#region Events
		/// <summary>Raised when the user selects or deselects the accessory (not when the code sets Selected).</summary>
		public event EventHandler SelectedChanged;
		#endregion

		#region Constructor
		public AccessoryControl()
		{
			this._checkBoxSelected = new CheckBox();
			this._labelLeft = new Label();
			this._labelRight = new Label();
			this._textBoxLeft = new TextBox();
			this._textBoxRight = new TextBox();

			this.SuspendLayout();

			this._checkBoxSelected.Location = new Point(8, 24);
			this._checkBoxSelected.Size = new Size(180, 20);
			this._checkBoxSelected.AutoSize = true; // as wide as the accessory's name
			this._checkBoxSelected.CheckedChanged += new EventHandler(checkBoxSelected_CheckedChanged);

			this._labelLeft.Location = new Point(8, 50);
			this._labelLeft.Size = new Size(20, 20);
			this._labelLeft.Text = "L";
			this._textBoxLeft.Location = new Point(30, 48);
			this._textBoxLeft.Size = new Size(120, 20);

			this._labelRight.Location = new Point(8, 74);
			this._labelRight.Size = new Size(20, 20);
			this._labelRight.Text = "R";
			this._textBoxRight.Location = new Point(30, 72);
			this._textBoxRight.Size = new Size(120, 20);

			this.Controls.Add(this._checkBoxSelected);
			this.Controls.Add(this._labelLeft);
			this.Controls.Add(this._textBoxLeft);
			this.Controls.Add(this._labelRight);
			this.Controls.Add(this._textBoxRight);

			this.ResumeLayout(false);
			this.UpdateControls();
		}
		#endregion

		#region Properties
		/// <summary>Accessory id; the caption shows its text from the string table.</summary>
		[DefaultValue("")]
		public string StringId
		{
			get { return this._stringId; }
			set
			{
				this._stringId = value ?? string.Empty;
				this.Text = GuiStrings.GetString("Accessories." + this._stringId);
				this._checkBoxSelected.Text = this.Text;
			}
		}

		[DefaultValue(false)]
		public bool Selected
		{
			get { return this._checkBoxSelected.Checked; }
			set
			{
				this._settingSelected = true;
				try
				{
					this._checkBoxSelected.Checked = value;
				}
				finally
				{
					this._settingSelected = false;
				}
				this.UpdateControls();
			}
		}

		/// <summary>
		/// Side the accessory belongs to. NotSet: one serial number for the accessory; Left/Right:
		/// the serial number of that ear; Both: one serial number per ear.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Side Side
		{
			get { return this._side; }
			set
			{
				this._side = value ?? Side.NotSet;
				this.UpdateControls();
			}
		}

		/// <summary>The single serial number (first ear's number for a control tied to a side).</summary>
		[DefaultValue(null)]
		public string SerialNumber
		{
			get
			{
				if (this._side == Side.Right)
				{
					return this._textBoxRight.Text;
				}
				return this._textBoxLeft.Text;
			}
			set
			{
				this._textBoxLeft.Text = value ?? string.Empty;
				this._textBoxRight.Text = value ?? string.Empty;
			}
		}

		[DefaultValue(32767)]
		public int MaxLength
		{
			get { return this._textBoxLeft.MaxLength; }
			set
			{
				this._textBoxLeft.MaxLength = value;
				this._textBoxRight.MaxLength = value;
			}
		}
		#endregion

		#region Public Methods
		/// <summary>Serial number of one ear; "" when none is kept for it.</summary>
		public string GetSerialNumber(Side side)
		{
			if (this._side == Side.NotSet)
			{
				return this._textBoxLeft.Text;
			}
			if (side == Side.Right)
			{
				return (this._side & Side.Right) == Side.Right ? this._textBoxRight.Text : string.Empty;
			}
			if (side == Side.Left)
			{
				return (this._side & Side.Left) == Side.Left ? this._textBoxLeft.Text : string.Empty;
			}
			return string.Empty;
		}

		/// <summary>Keeps the serial number of one ear; the other ear's number is left as it is.</summary>
		public void SetSerialNumber(Side side, string serialNumber)
		{
			if (this._side == Side.NotSet || side == Side.NotSet)
			{
				this.SerialNumber = serialNumber;
			}
			else if (side == Side.Right)
			{
				this._textBoxRight.Text = serialNumber ?? string.Empty;
			}
			else if (side == Side.Left)
			{
				this._textBoxLeft.Text = serialNumber ?? string.Empty;
			}
			else
			{
				this.SerialNumber = serialNumber;
			}
		}
		#endregion

		#region Private Methods
		private void UpdateControls()
		{
			bool selected = this._checkBoxSelected.Checked;
			bool perSide = this._side != Side.NotSet;
			bool left = !perSide || (this._side & Side.Left) == Side.Left;
			bool right = perSide && (this._side & Side.Right) == Side.Right;

			this._labelLeft.Visible = perSide && left;
			this._textBoxLeft.Visible = left;
			this._labelRight.Visible = right;
			this._textBoxRight.Visible = right;
			if (right && !left)
			{
				this._labelRight.Location = this._labelLeft.Location;
				this._textBoxRight.Location = this._textBoxLeft.Location;
			}
			this._textBoxLeft.Enabled = selected;
			this._textBoxRight.Enabled = selected;
		}

		private void checkBoxSelected_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateControls();
			if (!this._settingSelected && this.SelectedChanged != null)
			{
				this.SelectedChanged(this, e);
			}
		}
		#endregion
	}
}
