/*
 * Serves as the end-of-fitting wizard page, showing fitting comment, serial number, instrument
 * option and reporting panels in a panel that is kept centered on layout. The four panels are
 * initialized on open and again on reload, and the comment gets focus once the page has opened.
 * Each data update stores the fitting comment after the base update. The static FinalSave needs no
 * page instance and chooses where to go after saving based on the NOAH integration mode.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.NoahIntegration;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ZalleRo.AppPlatform;
using ZalleRo.FittingApp.Fentanix.Models;
using Panel = System.Windows.Forms.Panel;

namespace ZalleRo.FittingApp.Fentanix
{
	[WizardVariationAttribute(true)]
	public class FormEndFittingWiz : FormBase
	{
		#region constructor
		private IContainer components;
		private Panel panelControls;
		private WizReportingPanel wizReportingPanel;
		private WizHiOptions wizHiOptions;
		private WizSerialNumbers wizSerialNumbers;
		private WizFittingComment wizFittingComment;

		public FormEndFittingWiz()
		{
			InitializeComponent();
		}
		#endregion constructor

		/// <summary>
		/// Tracing runs only when all fitting actions are logged, and any exception it throws is
		/// swallowed so that saving still goes ahead. A null result from the save query ends the
		/// method just as a cancel does. Under NOAH 3 the save behavior is set to NoSave and the
		/// main frame closes. Under NOAH 2 it is set to NoSave and the HOMElink command runs. In
		/// every other case, the client list form is selected.
		/// </summary>
		public static void FinalSave()
		{
			try
			{
				if (GuiConfig.LogAllFittingActions)
				{
					FALogHelper.TraceCommand(TraceAction.FinalSave, null);
				}
			}
			catch {}

			//-- Save data to database, handle additional tasks based on config
			Save save = CommonData.QuerySaveAndReboot(false);
			if (save == null || save.Cancel) return;	// aborted by the user

			if (CommonData.IsNoah3)
			{
				//close without saving the data to NOAH database
				CommonData.SaveBehavior = SaveBehavior.NoSave;
				MainFrame.Instance.Close();
			}
			else if (CommonData.IsNoah2)
			{
				//-- Close without saving the data to NOAH, but make sure the fitting session record gets saved
				CommonData.SaveBehavior = SaveBehavior.NoSave;
				Commands.Execute(Commands.CmdNoah2, HIMSAButton.HOMElink);
			}
			else
			{ 
				//go to client list
				Commands.Execute(Commands.CmdSelectForm, typeof(FormClientList));
			}
		}

		#region overrides
		protected override void OnOpening(EventArgs e)
		{
			base.OnOpening(e);

			InitControls();
		}

		protected override void OnOpened(EventArgs e)
		{
			base.OnOpened(e);
			wizFittingComment.SetFocus();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			base.UpdateData();
		}
		
		protected override void OnReloading(EventArgs e)
		{
			base.OnReloading(e);

			InitControls();
		}

		/// <summary>
		/// Called from both OnOpening and OnReloading, so a reload refreshes the four panels in the
		/// same order as the first open.
		/// </summary>
		private void InitControls()
		{
			wizFittingComment.Initialize();
			wizSerialNumbers.Initialize();
			wizHiOptions.Initialize();
			wizReportingPanel.Initialize();
		}

		protected override void OnUpdatingData(UpdateEventArgs e)
		{
			base.OnUpdatingData (e);
			
			wizFittingComment.UpdateComment();
		}

		#endregion overrides

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormEndFittingWiz));
			this.panelControls = new Panel();
			this.wizFittingComment = new WizFittingComment();
			this.wizSerialNumbers = new WizSerialNumbers();
			this.wizReportingPanel = new WizReportingPanel();
			this.wizHiOptions = new WizHiOptions();
			this.panelControls.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelControls
			// 
			this.panelControls.Controls.Add(this.wizFittingComment);
			this.panelControls.Controls.Add(this.wizSerialNumbers);
			this.panelControls.Controls.Add(this.wizReportingPanel);
			this.panelControls.Controls.Add(this.wizHiOptions);
			resources.ApplyResources(this.panelControls, "panelControls");
			this.panelControls.Name = "panelControls";
			// 
			// wizFittingComment
			// 
			resources.ApplyResources(this.wizFittingComment, "wizFittingComment");
			this.wizFittingComment.Name = "wizFittingComment";
			// 
			// wizSerialNumbers
			// 
			resources.ApplyResources(this.wizSerialNumbers, "wizSerialNumbers");
			this.wizSerialNumbers.Name = "wizSerialNumbers";
			// 
			// wizReportingPanel
			// 
			resources.ApplyResources(this.wizReportingPanel, "wizReportingPanel");
			this.wizReportingPanel.Name = "wizReportingPanel";
			// 
			// wizHiOptions
			// 
			resources.ApplyResources(this.wizHiOptions, "wizHiOptions");
			this.wizHiOptions.Name = "wizHiOptions";
			// 
			// FormEndFittingWiz
			// 
			this.Controls.Add(this.panelControls);
			this.Name = "FormEndFittingWiz";
			resources.ApplyResources(this, "$this");
            this.Layout += new LayoutEventHandler(FormEndFittingWiz_Layout);
			this.panelControls.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

        /// <summary>
        /// Hooked to Layout in InitializeComponent. It recenters panelControls whenever the page is
        /// laid out, without resizing it.
        /// </summary>
        private void FormEndFittingWiz_Layout(object sender, LayoutEventArgs e)
        {
            GuiTools.CenterControlInParent(this.panelControls);
        }
	}
}
