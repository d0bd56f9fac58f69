/*
 * Builds the end-of-fitting wizard page with smart accessory support. The serial number,
 * instrument option, fitting comment, accessory selection and reporting panels sit in a two-row
 * table inside a panel that is resized and recentered during layout. Two WizSmartAccessory objects
 * are created in the constructor and handed to the serial number and selection panels each time
 * the page opens or reloads. On closing, the base close and the data update run first; then each
 * accessory commits its changes and is disposed, and the fitting comment is updated last.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using System.Resources;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.FittingApp.Fentanix.Models;
using Panel = System.Windows.Forms.Panel;

namespace ZalleRo.FittingApp.Fentanix
{
	public class FormEndFittingSmartAccessoriesWiz : FormBase
	{
        private IContainer components;
		private Panel panelControls;
		/// <summary>
		/// Created in the constructor after InitializeComponent and disposed in CommitChanges when
		/// the page closes. Between those points, the same object is shared by the serial number
		/// and selection panels.
		/// </summary>
		private WizSmartAccessory _smartAccessoryMyPilot;
		private WizSmartAccessory _smartAccessoryCommButton;
		private WizFittingComment wizFittingComment;
        private WizSerialNumbers wizSerialNumbers;
	    private WizReportingPanel wizReportingPanel;
	    private WizHiOptions wizHiOptions;
	    private WizSmartAccessorySelection wizSmartAccessorySelection;
		private TableControl tableControl;
		private RowControl rowControl1;
		private ColumnControl columnControl1;
		private ColumnControl columnControl2;
		private ColumnControl columnControl3;
		private RowControl rowControl2;
		private ColumnControl columnControl4;
		private ColumnControl columnControl5;

        #region constructors
		public FormEndFittingSmartAccessoriesWiz()
		{
			InitializeComponent();
			_smartAccessoryMyPilot = new WizSmartAccessory("MyPilot");
			_smartAccessoryCommButton = new WizSmartAccessory("CommButton");
		}
		#endregion constructors

		#region overmethods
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

		/// <summary>
		/// The base close and UpdateData run before the accessories commit, and the comment is
		/// written only after both accessories have been committed and disposed.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
            base.UpdateData();
            CommitChanges();
		}

		private void CommitChanges()
		{
			//if any smart accessory has fresh data, write it to the device
			_smartAccessoryMyPilot.CommitChanges();
			//Free memory
			_smartAccessoryMyPilot.Dispose();

			_smartAccessoryCommButton.CommitChanges();
			//Free memory
			_smartAccessoryCommButton.Dispose();

			//Update Fitting Comment
            wizFittingComment.UpdateComment();
		}

		private void CheckDisableWirelessHi()
		{
			FittingTools.SetWirelessHiMode(AccessoriesHelper.IsAccessoryHibanSelected);
		}

		protected override void OnReloading(EventArgs e)
		{
			base.OnReloading(e);
			InitControls();
		}

		/// <summary>
		/// Runs on both open and reload. The MyPilot accessory goes to both the serial number panel
		/// and the selection panel, while the CommButton accessory goes only to the selection
		/// panel.
		/// </summary>
		private void InitControls()
		{
            wizFittingComment.Initialize();
            wizSerialNumbers.Initialize(_smartAccessoryMyPilot);
            wizHiOptions.Initialize();
            wizReportingPanel.Initialize();
            wizSmartAccessorySelection.Initialize(_smartAccessoryMyPilot, _smartAccessoryCommButton);
		}
		#endregion overmethods

		protected override void OnUpdatingData(UpdateEventArgs e)
		{
			base.OnUpdatingData (e);
		}

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            // Only layouts that name both an affected control and a property are handled. A Bounds
            // change first gives the panel a new size, which GuiTools.FitAspect derives from the
            // panel's current size and the page bounds. Every handled layout then recenters the
            // panel, so other property changes only move it.
            if ((e.AffectedControl != null) && (e.AffectedProperty != null))
            {
                if (e.AffectedProperty.ToString() == "Bounds")
                {
                    Rectangle newBounds = GuiTools.FitAspect(panelControls.Size, Bounds);
                    panelControls.Size = newBounds.Size;
                }
                GuiTools.CenterControlInParent(panelControls);
            }
        }

		#region IDispose Method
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
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormEndFittingSmartAccessoriesWiz));
			this.panelControls = new Panel();
			this.tableControl = new TableControl();
			this.rowControl1 = new RowControl();
			this.columnControl1 = new ColumnControl();
			this.columnControl2 = new ColumnControl();
			this.columnControl3 = new ColumnControl();
			this.rowControl2 = new RowControl();
			this.columnControl4 = new ColumnControl();
			this.columnControl5 = new ColumnControl();
			this.wizSerialNumbers = new WizSerialNumbers();
			this.wizHiOptions = new WizHiOptions();
			this.wizFittingComment = new WizFittingComment();
			this.wizSmartAccessorySelection = new WizSmartAccessorySelection();
			this.wizReportingPanel = new WizReportingPanel();
			this.panelControls.SuspendLayout();
			this.tableControl.SuspendLayout();
			this.rowControl1.SuspendLayout();
			this.columnControl1.SuspendLayout();
			this.columnControl2.SuspendLayout();
			this.columnControl3.SuspendLayout();
			this.rowControl2.SuspendLayout();
			this.columnControl4.SuspendLayout();
			this.columnControl5.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelControls
			// 
			this.panelControls.Controls.Add(this.tableControl);
			resources.ApplyResources(this.panelControls, "panelControls");
			this.panelControls.Name = "panelControls";
			// 
			// tableControl
			// 
			this.tableControl.Controls.Add(this.rowControl1);
			this.tableControl.Controls.Add(this.rowControl2);
			resources.ApplyResources(this.tableControl, "tableControl");
			this.tableControl.Name = "tableControl";
			this.tableControl.Rows.Add(this.rowControl1);
			this.tableControl.Rows.Add(this.rowControl2);
			// 
			// rowControl1
			// 
			resources.ApplyResources(this.rowControl1, "rowControl1");
			this.rowControl1.Columns.Add(this.columnControl1);
			this.rowControl1.Columns.Add(this.columnControl2);
			this.rowControl1.Columns.Add(this.columnControl3);
			this.rowControl1.Controls.Add(this.columnControl1);
			this.rowControl1.Controls.Add(this.columnControl2);
			this.rowControl1.Controls.Add(this.columnControl3);
			this.rowControl1.HeightPercent = 38;
			this.rowControl1.HeightTypeInt = 1;
			this.rowControl1.Name = "rowControl1";
			// 
			// columnControl1
			// 
			resources.ApplyResources(this.columnControl1, "columnControl1");
			this.columnControl1.Controls.Add(this.wizSerialNumbers);
			this.columnControl1.Name = "columnControl1";
			this.columnControl1.WidthPercent = 42;
			this.columnControl1.WidthTypInt = 1;
			// 
			// columnControl2
			// 
			resources.ApplyResources(this.columnControl2, "columnControl2");
			this.columnControl2.Controls.Add(this.wizHiOptions);
			this.columnControl2.Name = "columnControl2";
			this.columnControl2.WidthPercent = 29;
			this.columnControl2.WidthTypInt = 1;
			// 
			// columnControl3
			// 
			resources.ApplyResources(this.columnControl3, "columnControl3");
			this.columnControl3.Controls.Add(this.wizFittingComment);
			this.columnControl3.Name = "columnControl3";
			this.columnControl3.WidthPercent = 29;
			this.columnControl3.WidthTypInt = 1;
			// 
			// rowControl2
			// 
			resources.ApplyResources(this.rowControl2, "rowControl2");
			this.rowControl2.Columns.Add(this.columnControl4);
			this.rowControl2.Columns.Add(this.columnControl5);
			this.rowControl2.Controls.Add(this.columnControl4);
			this.rowControl2.Controls.Add(this.columnControl5);
			this.rowControl2.Name = "rowControl2";
			// 
			// columnControl4
			// 
			resources.ApplyResources(this.columnControl4, "columnControl4");
			this.columnControl4.Controls.Add(this.wizSmartAccessorySelection);
			this.columnControl4.Name = "columnControl4";
			this.columnControl4.WidthPercent = 59;
			this.columnControl4.WidthTypInt = 1;
			// 
			// columnControl5
			// 
			resources.ApplyResources(this.columnControl5, "columnControl5");
			this.columnControl5.Controls.Add(this.wizReportingPanel);
			this.columnControl5.Name = "columnControl5";
			this.columnControl5.WidthPercent = 41;
			this.columnControl5.WidthTypInt = 1;
			// 
			// wizSerialNumbers
			// 
			resources.ApplyResources(this.wizSerialNumbers, "wizSerialNumbers");
			this.wizSerialNumbers.Name = "wizSerialNumbers";
			// 
			// wizHiOptions
			// 
			resources.ApplyResources(this.wizHiOptions, "wizHiOptions");
			this.wizHiOptions.Name = "wizHiOptions";
			// 
			// wizFittingComment
			// 
			resources.ApplyResources(this.wizFittingComment, "wizFittingComment");
			this.wizFittingComment.Name = "wizFittingComment";
			// 
			// wizSmartAccessorySelection
			// 
			resources.ApplyResources(this.wizSmartAccessorySelection, "wizSmartAccessorySelection");
			this.wizSmartAccessorySelection.Name = "wizSmartAccessorySelection";
			// 
			// wizReportingPanel
			// 
			resources.ApplyResources(this.wizReportingPanel, "wizReportingPanel");
			this.wizReportingPanel.Name = "wizReportingPanel";
			// 
			// FormEndFittingSmartAccessoriesWiz
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.panelControls);
			this.Name = "FormEndFittingSmartAccessoriesWiz";
			resources.ApplyResources(this, "$this");
			this.panelControls.ResumeLayout(false);
			this.tableControl.ResumeLayout(false);
			this.rowControl1.ResumeLayout(false);
			this.columnControl1.ResumeLayout(false);
			this.columnControl2.ResumeLayout(false);
			this.columnControl3.ResumeLayout(false);
			this.rowControl2.ResumeLayout(false);
			this.columnControl4.ResumeLayout(false);
			this.columnControl5.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
