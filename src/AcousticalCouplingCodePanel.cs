/*
 * Lets the user type one ear's acoustical coupling code and keeps a parsed code and its state.
 * Init records the instrument selection and side and shows the stored code. Each later text change
 * runs Validate, which sets both fields and raises CouplingCodeChanged with the side and state.
 * The public properties only read what the last Validate left.
 */
using System;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Entry of one ear's acoustical coupling code. Every change of the text is validated and
	/// reported with its state: no code, incomplete, invalid, not for this instrument or valid.
	/// </summary>
	public class AcousticalCouplingCodePanel : UserControl
	{
		#region Fields

		/// <summary>Digits of a complete code: earpiece, receiver and vent mass (e.g. 03-02-125).</summary>
		private const int _codeDigits = 7;

		/// <summary>
		/// Side passed to Init; it is the side reported in every CouplingCodeChanged event.
		/// </summary>
		private Side _side = Side.NotSet;
		/// <summary>
		/// Stays null until Init; while it is null, a complete, well-formed code gets
		/// CannotApplyToHi instead of Valid.
		/// </summary>
		private IHiSelectionInfo _hiSelectionInfo;
		private AcousticalCouplingCode _couplingCode;
		private CouplingCodeState _couplingCodeState = CouplingCodeState.NoCodeUsed;

		#endregion

		#region Controls

		private Label labelCode;
		private TextBox textBoxCode;

		#endregion

		public event CouplingCodeChangedHandler CouplingCodeChanged;

		public AcousticalCouplingCodePanel()
		{
			InitializeComponent();
		}

		#region Properties

		/// <summary>The entered code, null while it is not valid.</summary>
		public AcousticalCouplingCode CouplingCode
		{
			get { return _couplingCode; }
		}

		public CouplingCodeState CouplingCodeState
		{
			get { return _couplingCodeState; }
		}

		public string CouplingCodeString
		{
			get { return textBoxCode.Text; }
			set { textBoxCode.Text = value ?? String.Empty; }
		}

		#endregion

		#region Methods

		/// <summary>Shows the code stored in the ear's coupling parameters (0 when none).</summary>
		public void Init(IHiSelectionInfo hiSelectionInfo, Side side, AcousticalCouplingParameters acParams)
		{
			_hiSelectionInfo = hiSelectionInfo;
			_side = side;
			int code = acParams != null ? acParams.AcousticalCouplingCode : 0;
			// A stored code is zero-padded to seven digits, so 3021 shows as 0003021, and zero
			// shows an empty box. Setting the text raises TextChanged, and so a notification, only
			// when the text differs; Validate(false) below brings the state up to date either way.
			CouplingCodeString = code != 0 ? code.ToString("D" + _codeDigits) : String.Empty;
			Validate(false);
		}

		private void Validate(bool notify)
		{
			string text = textBoxCode.Text.Trim();
			int digits = 0;
			bool wellFormed = true;
			// Only digits are counted, and dashes and spaces are allowed as separators. Any other
			// character makes the text invalid, so 03-02-125 gives seven digits and 03x gives
			// InvalidCode.
			foreach (char c in text)
			{
				if (Char.IsDigit(c))
					digits++;
				else if (c != '-' && c != ' ')
					wellFormed = false;
			}

			AcousticalCouplingCode code = null;
			CouplingCodeState state;
			// The checks run in order: empty, bad characters, too few digits, then parsing. So
			// 03-02, with four digits, is NotComplete.
			if (text.Length == 0)
				state = CouplingCodeState.NoCodeUsed;
			else if (!wellFormed)
				state = CouplingCodeState.InvalidCode;
			else if (digits < _codeDigits)
				state = CouplingCodeState.NotComplete;
			else
			{
				code = new AcousticalCouplingCode(text);
				if (code.EarpieceSubCode == EarpieceCode.NotAvailable)
					state = CouplingCodeState.InvalidCode;
				else if (_hiSelectionInfo == null)
					state = CouplingCodeState.CannotApplyToHi;
				else
					state = CouplingCodeState.Valid;
			}

			_couplingCode = state == CouplingCodeState.Valid ? code : null;
			_couplingCodeState = state;
			if (notify && CouplingCodeChanged != null)
				CouplingCodeChanged(this, new CouplingCodeChangedEventArgs(_side, state));
		}

		private void textBoxCode_TextChanged(object sender, EventArgs e)
		{
			Validate(true);
		}

		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.labelCode = new Label();
			this.textBoxCode = new TextBox();
			this.SuspendLayout();
			//
			// labelCode
			//
			this.labelCode.Dock = DockStyle.Top;
			this.labelCode.Height = 18;
			this.labelCode.Name = "labelCode";
			this.labelCode.Text = GuiStrings.GetString("AcParamType.AovAcousticalCouplingCode");
			//
			// textBoxCode
			//
			this.textBoxCode.Dock = DockStyle.Top;
			this.textBoxCode.MaxLength = 12;
			this.textBoxCode.Name = "textBoxCode";
			this.textBoxCode.TextChanged += new EventHandler(this.textBoxCode_TextChanged);
			//
			// AcousticalCouplingCodePanel
			//
			this.Controls.Add(this.textBoxCode);
			this.Controls.Add(this.labelCode);
			this.Name = "AcousticalCouplingCodePanel";
			this.Size = new System.Drawing.Size(140, 44);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
