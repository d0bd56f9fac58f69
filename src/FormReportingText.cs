/*
 * Shows an editable text box for a short customized text and limits it to seven lines, with at
 * most 46 characters on the last line. Each key press snapshots the box's edit state, and a text
 * change that breaks the limits restores that snapshot. Clicking Close copies the box's lines and
 * text into fields that the properties return to the caller.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.Resources;
using Button = ZalleRo.AppPlatform.Gui.Button;
using TextBox = ZalleRo.AppPlatform.Gui.TextBox;

namespace ZalleRo.FittingApp.Fentanix
{
	public class FormReportingText : FormDialogBase
	{
        #region Private Members

        private Button buttonClose;
        private Container components = null;
        private string _text = string.Empty;
        private TextBox customizedTextBox;
        private string[] _lines;

        #endregion

        #region Construction and Finalization

        public FormReportingText()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		#endregion

		#region Properties

		/// <summary>
		/// The setter writes straight to the box, but the getter returns the text copied at Close,
		/// so it stays empty until then.
		/// </summary>
		public string CustomizedText
		{
			get{return _text;} 
			set{customizedTextBox.Text = value;}
		}

        /// <summary>
        /// This is null until Close has been clicked.
        /// </summary>
        public string[] Lines
        {
            get
            {
                return _lines;
            }
        }
		#endregion

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			// The box contents are copied before Close, so the caller can still read them after
			// the dialog is gone.
			_lines = customizedTextBox.Lines;
			_text  = customizedTextBox.Text;
			Close();
		}

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReportingText));
            this.buttonClose = new ZalleRo.AppPlatform.Gui.Button();
            this.customizedTextBox = new ZalleRo.AppPlatform.Gui.TextBox();
            this.panelDialogButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonClose);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonClose, 0);
            // 
            // buttonClose
            // 
            this.buttonClose.BorderSize = 3;
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // customizedTextBox
            // 
            this.customizedTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.customizedTextBox, "customizedTextBox");
            this.customizedTextBox.Name = "customizedTextBox";
            this.customizedTextBox.TextChanged += new System.EventHandler(this.customizedTextBox_TextChanged);
            this.customizedTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.customizedTextBox_KeyPress);
            // 
            // FormReportingText
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.customizedTextBox);
            this.Name = "FormReportingText";
            this.Controls.SetChildIndex(this.customizedTextBox, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// KeyPress fires before the typed character reaches the box, so this holds the state from
		/// just before the keystroke.
		/// </summary>
		private EditState _editState; // buffer last set of the editstate

		private void customizedTextBox_KeyPress(
			object sender, 
			System.Windows.Forms.KeyPressEventArgs e)
		{
			_editState = customizedTextBox.EditState;
		}

		/// <summary>
		/// Restores the last edit state when the line limit or the limit
		/// of 46 characters per line is exceeded.
		/// </summary>
		private void customizedTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Only the last line is measured. With seven lines, starting an eighth line or typing
			// a 47th character on the last line restores the snapshot. The TextLength check keeps
			// the last-line lookup from running on an empty box.
			if (customizedTextBox.NumberOfLines > 7
				||
				(customizedTextBox.TextLength > 0 && customizedTextBox.Lines[customizedTextBox.NumberOfLines-1].Length > 46))
			{
                    customizedTextBox.EditState = _editState;
			}
		}
	}
}
