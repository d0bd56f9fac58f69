/*
 * Provides a WinForms control for editing a client's personal data: first and last names, three
 * address lines, a phone number, gender, birth date and notes. InitEditFields copies an
 * IPersonalData record into the controls, or blanks them when given null. RetrieveEditFields
 * writes the control values back into a record. EditFieldsChanged compares the controls with a
 * record and reports a change only while the last name is non-empty. The birth-date editor's
 * changing event sets a shared flag that EditFieldsChanged reads, and InitEditFields clears that
 * flag after loading.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform;


namespace ZalleRo.FittingApp.Fentanix
{
	public class ClientEntry : System.Windows.Forms.UserControl
	{
		private ZalleRo.AppPlatform.Gui.TableControl tbl_Main;
		private ZalleRo.AppPlatform.Gui.RowControl row_Main;
		private ZalleRo.AppPlatform.Gui.ColumnControl col_MainLeft;
		private ZalleRo.AppPlatform.Gui.ColumnControl col_MainRight;
		private ZalleRo.AppPlatform.Gui.TextBox tbx_Address1;
		private ZalleRo.AppPlatform.Gui.TextBox tbx_FirstName;
		private System.Windows.Forms.Label lbl_Address;
		private System.Windows.Forms.Label lbl_FirstName;
		private ZalleRo.AppPlatform.Gui.TextBox tbx_LastName;
		private System.Windows.Forms.Label lbl_LastName;
		private ZalleRo.AppPlatform.Gui.TextBox tbx_Phone;
		private System.Windows.Forms.Label lbl_Phone;
		private ZalleRo.AppPlatform.Gui.TextBox tbx_Address3;
		private ZalleRo.AppPlatform.Gui.TextBox tbx_Address2;
		private ZalleRo.AppPlatform.Gui.TextBox tbx_Notes;
		private System.Windows.Forms.Label lbl_Notes;
		private ZalleRo.AppPlatform.Gui.RadioButton rdo_Male;
		private ZalleRo.AppPlatform.Gui.RadioButton rdo_Female;
		private System.Windows.Forms.Label lbl_Gender;
		private System.Windows.Forms.Label lbl_DateOfBirth;
		private ZalleRo.AppPlatform.Gui.DateTimePicker dpk_DateOfBirth;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip;
		/// <summary>
		/// Set by the date editor's changing event and cleared by InitEditFields; the birth date is
		/// detected as changed only through this flag, because EditFieldsChanged does not compare
		/// dates.
		/// </summary>
		private bool _dateChanged = false;
		/// <summary>
		/// Fallback birth date, used when the form is blanked, the editor shows a year of 1800 or
		/// earlier, or the editor rejects a stored date.
		/// </summary>
		private DateTime _defaultDate = PersonalData.GetDefaultBirthDate();

		public ClientEntry ()
		{
			InitializeComponent ();

			// InitializeComponent sets both limits to DateTime(0), so this replaces them with a
			// range from 1870 up to the moment the control is built.
			dpk_DateOfBirth.MinDate = new DateTime(1870, 1, 1);
            dpk_DateOfBirth.MaxDate = DateTime.Now;

            // The 50-character cap applies only to the name and address boxes; phone and notes are
            // not capped here.
            int maxLength = 50;
            tbx_Address1.MaxLength = maxLength;
            tbx_Address2.MaxLength = maxLength;
            tbx_Address3.MaxLength = maxLength;
            tbx_FirstName.MaxLength = maxLength;
            tbx_LastName.MaxLength = maxLength;
		}

		public void RetrieveEditFields(IPersonalData pd)
		{
			pd.FirstName = tbx_FirstName.Text;
			pd.LastName = tbx_LastName.Text;
			pd.Address1 = tbx_Address1.Text;
			pd.Address2 = tbx_Address2.Text;
			pd.Address3 = tbx_Address3.Text;
			pd.WorkPhone = tbx_Phone.Text;
			// A year of 1800 or earlier, such as year 1 from DateTime(0), counts as unset: the
			// editor is reset to the default date before it is copied, so the record never
			// receives such a date.
			if (dpk_DateOfBirth.Value.Year <= 1800)
			{
				dpk_DateOfBirth.Value = _defaultDate;
			}
			pd.BirthDate = dpk_DateOfBirth.Value;

			// Female is tested first; when neither button is checked the gender becomes Unknown.
			if (rdo_Female.Checked)
			{
				pd.Gender = Gender.Female;
			}
			else if (rdo_Male.Checked)
			{
				pd.Gender = Gender.Male;
			}
			else
			{
				pd.Gender = Gender.Unknown;
			}

			pd.Notes = tbx_Notes.Text;
		}

		public void InitEditFields(IPersonalData pd)
		{
			if (pd != null)
			{
				tbx_FirstName.Text = pd.FirstName;
				tbx_LastName.Text = pd.LastName;
				tbx_Address1.Text = pd.Address1;
				tbx_Address2.Text = pd.Address2;
				tbx_Address3.Text = pd.Address3;
				tbx_Phone.Text = pd.WorkPhone;
				// Each button is set from its own comparison, so Unknown leaves both buttons
				// unchecked.
				rdo_Female.Checked = (pd.Gender == Gender.Female);
				rdo_Male.Checked = (pd.Gender == Gender.Male);
				tbx_Notes.Text = pd.Notes;
				// If the editor rejects the stored date, for example one outside 1870 to now, the
				// default date is shown instead.
				try
				{
					dpk_DateOfBirth.Value = pd.BirthDate;
				}
				catch
				{
					dpk_DateOfBirth.Value = _defaultDate;
				}
			}
			else
			{
				tbx_FirstName.Text = "";
				tbx_LastName.Text = "";
				tbx_Address1.Text = "";
				tbx_Address2.Text = "";
				tbx_Address3.Text = "";
				tbx_Phone.Text = "";
				dpk_DateOfBirth.Value = _defaultDate;
				rdo_Female.Checked = false;
				rdo_Male.Checked = false;
				tbx_Notes.Text = "";
			}
			// Cleared after the values are loaded, so that loading a record does not count as an
			// edit.
			_dateChanged = false;
		}

		/// <summary>
		/// Returns true only when something differs and the last name is non-empty. For example, if
		/// the record's last name is "Smith" and the box is cleared, the mismatch returns false.
		/// </summary>
		public bool EditFieldsChanged(IPersonalData pd)
		{
			bool hasValidData = this.HasValidData;
			if (_dateChanged)
			{
				if (hasValidData)
					return true;
			}

			if (pd != null)
			{
				if (tbx_FirstName.Text != pd.FirstName) return hasValidData;
				if (tbx_LastName.Text != pd.LastName) return hasValidData;
				if (tbx_Address1.Text != pd.Address1) return hasValidData;
				if (tbx_Address2.Text != pd.Address2) return hasValidData;
				if (tbx_Address3.Text != pd.Address3) return hasValidData;
				if (tbx_Phone.Text != pd.WorkPhone) return hasValidData;
				// Comparing each button separately detects a switch between Female, Male and
				// neither.
				if (rdo_Female.Checked != (pd.Gender == Gender.Female)) return hasValidData;
				if (rdo_Male.Checked != (pd.Gender == Gender.Male)) return hasValidData;
				if (tbx_Notes.Text != pd.Notes) return hasValidData;
			}
			else
			{
				// With no record, any non-empty text or any checked button counts as a change from
				// a blank form.
				if (tbx_FirstName.Text != "") return hasValidData;
				if (tbx_LastName.Text != "") return hasValidData;
				if (tbx_Address1.Text != "") return hasValidData;
				if (tbx_Address2.Text != "") return hasValidData;
				if (tbx_Address3.Text != "") return hasValidData;
				if (tbx_Phone.Text != "") return hasValidData;
				if (rdo_Female.Checked) return hasValidData;
				if (rdo_Male.Checked) return hasValidData;
				if (tbx_Notes.Text != "") return hasValidData;
			}

			return false;
		}

		public bool HasValidData
		{
			// The last name is the only required field; text made only of spaces still counts as
			// valid.
			get { return tbx_LastName.Text.Length > 0; }
		}

		public void SetInitialFocus ()
		{
			// Focus goes to the last name, the field that HasValidData checks.
			tbx_LastName.Focus ();
		}

		/// <summary>
		/// Only the focused box among the names and addresses is passed through
		/// ClientTools.LimitTextChars; if none of them has focus, nothing happens.
		/// </summary>
		public void LimitTextLength()
		{
			if (tbx_LastName.Focused)
			{
				tbx_LastName.Text = ClientTools.LimitTextChars(tbx_LastName.Text);
			}
			else if (tbx_FirstName.Focused)
			{
				tbx_FirstName.Text = ClientTools.LimitTextChars(tbx_FirstName.Text);
			}
			else if (tbx_Address1.Focused)
			{
				tbx_Address1.Text = ClientTools.LimitTextChars(tbx_Address1.Text);
			}
			else if (tbx_Address2.Focused)
			{
				tbx_Address2.Text = ClientTools.LimitTextChars(tbx_Address2.Text);
			}
			else if (tbx_Address3.Focused)
			{
				tbx_Address3.Text = ClientTools.LimitTextChars(tbx_Address3.Text);
			}
		}

		#region Date/Time Change

		/// <summary>
		/// Sets the flag when the incoming value's text differs from the editor's current value as
		/// a short date, and clears it when they match; a null new value leaves the flag unchanged.
		/// </summary>
		private void OnEditValueChanging_DOB(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			if (e != null && e.NewValue != null)
			{
				if (((System.DateTime)dpk_DateOfBirth.Value).ToShortDateString() != e.NewValue.ToString())
				{
					_dateChanged = true;
				}
				else
				{
					_dateChanged = false;
				}
			}
		}
		#endregion


		#region componentdesignercode

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose (bool disposing) {
			// Disposes the container that owns the tooltip before the base control is disposed.
			if (disposing && components != null)
				components.Dispose ();
			base.Dispose (disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientEntry));
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			this.tbl_Main = new ZalleRo.AppPlatform.Gui.TableControl();
			this.row_Main = new ZalleRo.AppPlatform.Gui.RowControl();
			this.col_MainLeft = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.tbx_Address1 = new ZalleRo.AppPlatform.Gui.TextBox();
			this.tbx_FirstName = new ZalleRo.AppPlatform.Gui.TextBox();
			this.lbl_Address = new System.Windows.Forms.Label();
			this.lbl_FirstName = new System.Windows.Forms.Label();
			this.tbx_LastName = new ZalleRo.AppPlatform.Gui.TextBox();
			this.lbl_LastName = new System.Windows.Forms.Label();
			this.tbx_Phone = new ZalleRo.AppPlatform.Gui.TextBox();
			this.lbl_Phone = new System.Windows.Forms.Label();
			this.tbx_Address3 = new ZalleRo.AppPlatform.Gui.TextBox();
			this.tbx_Address2 = new ZalleRo.AppPlatform.Gui.TextBox();
			this.col_MainRight = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.dpk_DateOfBirth = new ZalleRo.AppPlatform.Gui.DateTimePicker();
			this.tbx_Notes = new ZalleRo.AppPlatform.Gui.TextBox();
			this.lbl_Notes = new System.Windows.Forms.Label();
			this.rdo_Male = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.rdo_Female = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.lbl_Gender = new System.Windows.Forms.Label();
			this.lbl_DateOfBirth = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.tbl_Main.SuspendLayout();
			this.row_Main.SuspendLayout();
			this.col_MainLeft.SuspendLayout();
			this.col_MainRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dpk_DateOfBirth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dpk_DateOfBirth.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dpk_DateOfBirth.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// tbl_Main
			// 
			this.tbl_Main.Controls.Add(this.row_Main);
			resources.ApplyResources(this.tbl_Main, "tbl_Main");
			this.tbl_Main.Name = "tbl_Main";
			this.tbl_Main.Rows.Add(this.row_Main);
			// 
			// row_Main
			// 
			resources.ApplyResources(this.row_Main, "row_Main");
			this.row_Main.Columns.Add(this.col_MainLeft);
			this.row_Main.Columns.Add(this.col_MainRight);
			this.row_Main.Controls.Add(this.col_MainLeft);
			this.row_Main.Controls.Add(this.col_MainRight);
			this.row_Main.Name = "row_Main";
			// 
			// col_MainLeft
			// 
			resources.ApplyResources(this.col_MainLeft, "col_MainLeft");
			this.col_MainLeft.Controls.Add(this.tbx_Address1);
			this.col_MainLeft.Controls.Add(this.tbx_FirstName);
			this.col_MainLeft.Controls.Add(this.lbl_Address);
			this.col_MainLeft.Controls.Add(this.lbl_FirstName);
			this.col_MainLeft.Controls.Add(this.tbx_LastName);
			this.col_MainLeft.Controls.Add(this.lbl_LastName);
			this.col_MainLeft.Controls.Add(this.tbx_Phone);
			this.col_MainLeft.Controls.Add(this.lbl_Phone);
			this.col_MainLeft.Controls.Add(this.tbx_Address3);
			this.col_MainLeft.Controls.Add(this.tbx_Address2);
			this.col_MainLeft.Name = "col_MainLeft";
			// 
			// tbx_Address1
			// 
			resources.ApplyResources(this.tbx_Address1, "tbx_Address1");
			this.tbx_Address1.Name = "tbx_Address1";
			this.toolTip.SetToolTip(this.tbx_Address1, resources.GetString("tbx_Address1.ToolTip"));
			// 
			// tbx_FirstName
			// 
			resources.ApplyResources(this.tbx_FirstName, "tbx_FirstName");
			this.tbx_FirstName.Name = "tbx_FirstName";
			this.toolTip.SetToolTip(this.tbx_FirstName, resources.GetString("tbx_FirstName.ToolTip"));
			// 
			// lbl_Address
			// 
			resources.ApplyResources(this.lbl_Address, "lbl_Address");
			this.lbl_Address.Name = "lbl_Address";
			// 
			// lbl_FirstName
			// 
			resources.ApplyResources(this.lbl_FirstName, "lbl_FirstName");
			this.lbl_FirstName.Name = "lbl_FirstName";
			// 
			// tbx_LastName
			// 
			resources.ApplyResources(this.tbx_LastName, "tbx_LastName");
			this.tbx_LastName.Name = "tbx_LastName";
			this.toolTip.SetToolTip(this.tbx_LastName, resources.GetString("tbx_LastName.ToolTip"));
			// 
			// lbl_LastName
			// 
			resources.ApplyResources(this.lbl_LastName, "lbl_LastName");
			this.lbl_LastName.Name = "lbl_LastName";
			// 
			// tbx_Phone
			// 
			resources.ApplyResources(this.tbx_Phone, "tbx_Phone");
			this.tbx_Phone.Name = "tbx_Phone";
			this.toolTip.SetToolTip(this.tbx_Phone, resources.GetString("tbx_Phone.ToolTip"));
			// 
			// lbl_Phone
			// 
			resources.ApplyResources(this.lbl_Phone, "lbl_Phone");
			this.lbl_Phone.Name = "lbl_Phone";
			// 
			// tbx_Address3
			// 
			resources.ApplyResources(this.tbx_Address3, "tbx_Address3");
			this.tbx_Address3.Name = "tbx_Address3";
			this.toolTip.SetToolTip(this.tbx_Address3, resources.GetString("tbx_Address3.ToolTip"));
			// 
			// tbx_Address2
			// 
			resources.ApplyResources(this.tbx_Address2, "tbx_Address2");
			this.tbx_Address2.Name = "tbx_Address2";
			this.toolTip.SetToolTip(this.tbx_Address2, resources.GetString("tbx_Address2.ToolTip"));
			// 
			// col_MainRight
			// 
			resources.ApplyResources(this.col_MainRight, "col_MainRight");
			this.col_MainRight.Controls.Add(this.dpk_DateOfBirth);
			this.col_MainRight.Controls.Add(this.tbx_Notes);
			this.col_MainRight.Controls.Add(this.lbl_Notes);
			this.col_MainRight.Controls.Add(this.rdo_Male);
			this.col_MainRight.Controls.Add(this.rdo_Female);
			this.col_MainRight.Controls.Add(this.lbl_Gender);
			this.col_MainRight.Controls.Add(this.lbl_DateOfBirth);
			this.col_MainRight.Name = "col_MainRight";
			// 
			// dpk_DateOfBirth
			// 
			this.dpk_DateOfBirth.CalendarFont = new System.Drawing.Font("Tahoma", 8.25F);
			resources.ApplyResources(this.dpk_DateOfBirth, "dpk_DateOfBirth");
			this.dpk_DateOfBirth.EnterMoveNextControl = true;
			this.dpk_DateOfBirth.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dpk_DateOfBirth.MaxDate = new System.DateTime(0);
			this.dpk_DateOfBirth.MinDate = new System.DateTime(0);
			this.dpk_DateOfBirth.Name = "dpk_DateOfBirth";
			this.dpk_DateOfBirth.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
			this.dpk_DateOfBirth.Properties.Appearance.Options.UseForeColor = true;
			this.dpk_DateOfBirth.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.LightGray;
			this.dpk_DateOfBirth.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.dpk_DateOfBirth.Properties.AppearanceDisabled.Options.UseBorderColor = true;
			this.dpk_DateOfBirth.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			serializableAppearanceObject2.BorderColor = System.Drawing.Color.DarkGray;
			serializableAppearanceObject2.Options.UseBorderColor = true;
			this.dpk_DateOfBirth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																													 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2)});
			this.dpk_DateOfBirth.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
			this.dpk_DateOfBirth.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.dpk_DateOfBirth.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																																	 new DevExpress.XtraEditors.Controls.EditorButton()});
			this.dpk_DateOfBirth.Value = new System.DateTime(0);
			this.dpk_DateOfBirth.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEditValueChanging_DOB);
			// 
			// tbx_Notes
			// 
			resources.ApplyResources(this.tbx_Notes, "tbx_Notes");
			this.tbx_Notes.Name = "tbx_Notes";
			this.toolTip.SetToolTip(this.tbx_Notes, resources.GetString("tbx_Notes.ToolTip"));
			// 
			// lbl_Notes
			// 
			resources.ApplyResources(this.lbl_Notes, "lbl_Notes");
			this.lbl_Notes.Name = "lbl_Notes";
			// 
			// rdo_Male
			// 
			resources.ApplyResources(this.rdo_Male, "rdo_Male");
			this.rdo_Male.BackColor = System.Drawing.Color.Transparent;
			this.rdo_Male.Name = "rdo_Male";
			this.rdo_Male.ShowFocusRect = true;
			this.rdo_Male.TabStop = true;
			this.toolTip.SetToolTip(this.rdo_Male, resources.GetString("rdo_Male.ToolTip"));
			this.rdo_Male.UseVisualStyleBackColor = false;
			// 
			// rdo_Female
			// 
			resources.ApplyResources(this.rdo_Female, "rdo_Female");
			this.rdo_Female.BackColor = System.Drawing.Color.Transparent;
			this.rdo_Female.Name = "rdo_Female";
			this.rdo_Female.ShowFocusRect = true;
			this.rdo_Female.TabStop = true;
			this.toolTip.SetToolTip(this.rdo_Female, resources.GetString("rdo_Female.ToolTip"));
			this.rdo_Female.UseVisualStyleBackColor = false;
			// 
			// lbl_Gender
			// 
			resources.ApplyResources(this.lbl_Gender, "lbl_Gender");
			this.lbl_Gender.Name = "lbl_Gender";
			// 
			// lbl_DateOfBirth
			// 
			resources.ApplyResources(this.lbl_DateOfBirth, "lbl_DateOfBirth");
			this.lbl_DateOfBirth.Name = "lbl_DateOfBirth";
			// 
			// ClientEntry
			// 
			this.Controls.Add(this.tbl_Main);
			this.Name = "ClientEntry";
			resources.ApplyResources(this, "$this");
			this.tbl_Main.ResumeLayout(false);
			this.row_Main.ResumeLayout(false);
			this.col_MainLeft.ResumeLayout(false);
			this.col_MainLeft.PerformLayout();
			this.col_MainRight.ResumeLayout(false);
			this.col_MainRight.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dpk_DateOfBirth.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dpk_DateOfBirth.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dpk_DateOfBirth)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
