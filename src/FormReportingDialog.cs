/*
 * Hosts a report selector in a dialog and turns its selection and progress events into button
 * states and a progress caption. The constructor saves patient accessories and hands the reloaded
 * set to the report builder, builds the controls, and then wires the selector events. The selector
 * is opened when the form loads. Preview disables the print and preview buttons and the native
 * dialog window for the length of the call, and re-enables them in a finally block. Print and
 * preview both clear the progress caption afterwards.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.FittingApp.Fentanix.Reporting;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.CustomResources;
using ZalleRo.AppFramework.Utils;
using ZalleRo.Resources;
using System.Runtime.InteropServices;
using System.Globalization;
using Button = ZalleRo.AppPlatform.Gui.Button;
using Label = System.Windows.Forms.Label;

namespace ZalleRo.FittingApp.Fentanix
{
	public class FormReportingDialog : FormDialogBase
	{
		#region Variables

		private ReportingSelector reportingSelector;
		private Button buttonCustomize;
		private Button buttonPrint;
		private Button buttonDesign;
		private Button buttonPreview;
		private Button buttonClose;
		private Label lblPreviewProgress;
		private IContainer components = null;
		private CultureInfo _currentChinookCulture;
		private string _progressLabel;
		#endregion

		#region Constructor
		public FormReportingDialog()
		{
			// Accessories are saved, and the refreshed set is assigned to the report builder,
			// before any control is built.
			AccessoriesHelper.SaveToPatientAccessories();
			iPfgReportBuilderBase.PatientAccessories = AccessoriesHelper.UpdatePatientAccessoriesforCurrentHI();

			InitializeComponent();

			// These subscriptions must come after InitializeComponent because reportingSelector is
			// created there; IsCustomizable below also reads it.
			reportingSelector.SelectionChanged += new EventHandler(reportingSelector_SelectionChanged);
			reportingSelector.ProgressChanged += new EventHandler(reportingSelector_ProgressChanged);
			buttonDesign.Visible = ChinookConfig.IsDevelopmentVersion();
			buttonCustomize.Visible = IsCustomizable;
			// The culture and the progress prefix are fetched once here and reused by every
			// progress event.
			_currentChinookCulture = new CultureInfo(iPfgReportBuilderBase.GetCurrentCultureGui());
			_progressLabel = GuiStrings.GetString("Report.ProgressInfo");
		}
		#endregion

		#region Overridden methods
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The selector is opened only after base loading, once the form and its controls
			// exist.
			reportingSelector.Open();
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);
		}
		#endregion

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReportingDialog));
            this.reportingSelector = new ZalleRo.FittingApp.Fentanix.ReportingSelector();
            this.buttonCustomize = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonPrint = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonPreview = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonClose = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonDesign = new ZalleRo.AppPlatform.Gui.Button();
            this.lblPreviewProgress = new System.Windows.Forms.Label();
            this.panelDialogButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reportingSelector)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.lblPreviewProgress);
            this.panelDialogButtons.Controls.Add(this.buttonCustomize);
            this.panelDialogButtons.Controls.Add(this.buttonPrint);
            this.panelDialogButtons.Controls.Add(this.buttonDesign);
            this.panelDialogButtons.Controls.Add(this.buttonPreview);
            this.panelDialogButtons.Controls.Add(this.buttonClose);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonClose, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonPreview, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonDesign, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonPrint, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCustomize, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.lblPreviewProgress, 0);
            // 
            // reportingSelector
            // 
            this.reportingSelector.CanCache = false;
            resources.ApplyResources(this.reportingSelector, "reportingSelector");
            this.reportingSelector.Name = "reportingSelector";
            this.reportingSelector.Navigator = null;
            // 
            // buttonCustomize
            // 
            this.buttonCustomize.BorderSize = 3;
            resources.ApplyResources(this.buttonCustomize, "buttonCustomize");
            this.buttonCustomize.Name = "buttonCustomize";
            this.buttonCustomize.Click += new System.EventHandler(this.buttonCustomize_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.BorderSize = 3;
            resources.ApplyResources(this.buttonPrint, "buttonPrint");
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonPreview
            // 
            this.buttonPreview.BorderSize = 3;
            resources.ApplyResources(this.buttonPreview, "buttonPreview");
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.BorderSize = 3;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            // 
            // buttonDesign
            // 
            this.buttonDesign.BorderSize = 3;
            this.buttonDesign.ImageAndTextPadding = new System.Drawing.Size(1, 1);
            resources.ApplyResources(this.buttonDesign, "buttonDesign");
            this.buttonDesign.Name = "buttonDesign";
            this.buttonDesign.Click += new System.EventHandler(this.buttonDesign_Click);
            // 
            // lblPreviewProgress
            // 
            resources.ApplyResources(this.lblPreviewProgress, "lblPreviewProgress");
            this.lblPreviewProgress.ForeColor = System.Drawing.Color.Black;
            this.lblPreviewProgress.MaximumSize = new System.Drawing.Size(300, 26);
            this.lblPreviewProgress.MinimumSize = new System.Drawing.Size(240, 26);
            this.lblPreviewProgress.Name = "lblPreviewProgress";
            // 
            // FormReportingDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.reportingSelector);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "FormReportingDialog";
            this.ShowIcon = false;
            this.Controls.SetChildIndex(this.reportingSelector, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            this.panelDialogButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reportingSelector)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private void buttonPrint_Click(object sender, EventArgs e)
		{
			reportingSelector.Print();
            lblPreviewProgress.Text = string.Empty;
		}

		private void buttonPreview_Click(object sender, EventArgs e)
		{
			// Controls are disabled first and re-enabled in finally, so a second preview or print
			// cannot start while this one runs, even if Preview throws.
			EnableControls(false);
			try
			{
				reportingSelector.Preview();
			}
			finally
			{
				MainFrame.Instance.Enabled = false;
				EnableControls(true);
			}
            lblPreviewProgress.Text = string.Empty;
        }

		private void buttonDesign_Click(object sender, EventArgs e)
		{
			reportingSelector.Design();
		}

		private void buttonCustomize_Click(object sender, EventArgs e)
		{
			FormResourceCustomization dial = new FormResourceCustomization(DictionaryOwner.Customer, ProgramSelectorID.FentanixTextMapper, false);
			dial.ShowDialog();
		}

		private bool IsCustomizable
		{
			get
			{
				ICustomResources resources = reportingSelector.iPfgReporting.GetCustomisableParagraphs(DictionaryOwner.Customer);
				// This is true when the customer dictionary has at least one filter key; with zero
				// keys the Customize button stays hidden.
				return (resources.GetFilterKeys().Count > 0);
			}
		}

		void reportingSelector_SelectionChanged(object sender, EventArgs e)
		{
			EnableButtons(true);
		}
		void reportingSelector_ProgressChanged(object sender, EventArgs e)
		{
			// set the progress label ("... report title is created")
			if (reportingSelector.PrepareCurrentReport != null)
			{
				lblPreviewProgress.BringToFront();
				IPfgReportType report = reportingSelector.PrepareCurrentReport as IPfgReportType;
                // The report title is looked up inside this culture scope, using the culture read
                // in the constructor.
                using (SwitchCulture switchCulture = new SwitchCulture(_currentChinookCulture))
                {
                    string label = _progressLabel + ": " + iPfgReportBuilderBase.GetReportTitle(report.ReportId) + " ";
                    // Repeated events for the same report append one dot each. With a 20-character
                    // label, the text grows to 71 characters (51 dots), and the next event resets
                    // it to the bare label.
                    if (lblPreviewProgress.Text.Contains(label) && lblPreviewProgress.Text.Length <= label.Length + 50)
                    {
                        label = lblPreviewProgress.Text + ".";
                    }
                    lblPreviewProgress.Text = label;
                }
			}
		}

		/// <summary>
		/// Enables/disables the buttons according to the selection
		/// and the enable argument.
		/// </summary>
		/// <param name="enable"></param>
		private void EnableButtons(bool enable)
		{
			// Print, preview and design need both enable and a selection, while Close and
			// Customize follow enable alone. Preview is left unchanged while it is hidden.
			bool checkEnable = enable && reportingSelector.IsAnythingSelected;
			this.buttonPrint.Enabled = checkEnable;
			if (buttonPreview.Visible)
			{
				this.buttonPreview.Enabled = checkEnable;
			}
			this.buttonDesign.Enabled = checkEnable;

			this.buttonClose.Enabled = enable;
			this.buttonCustomize.Enabled = enable;
		}

		/// <summary>
		/// Disables and enables the preview and print buttons and the dialog window
		/// while a report view is shown. This avoids calling report views twice.
		/// </summary>
		/// <param name="enable"></param>
		private void EnableControls(bool enable)
		{
			this.buttonPreview.Enabled = enable;
			this.buttonPrint.Enabled = enable;
			
			// The whole dialog window is enabled or disabled natively; HandleRef keeps the form
			// reachable while the call uses its handle.
			MainFrame.EnableWindow(new HandleRef(this, this.Handle), enable);
		}
	}
}
