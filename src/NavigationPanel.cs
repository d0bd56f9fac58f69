/*
 * Shows the fitting workflow as a navigation bar of five groups, and tags each item with the full
 * type name of its form. Initialize removes items according to configuration, registers the bar
 * for the select-form command, and subscribes to form selection and UI updates. Commands_UpdateUI
 * enables groups and items from the patient, instrument and fitting-mode state, then calls
 * UpdateSelection to highlight the item that matches the current form. Expanding a group selects
 * its first item.
 */
using System;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <exclude/>
	public class NavigationPanel : UserControl
	{
		#region Data Members

		private NavigationBarItem nbItemPersonalData;
		private NavigationBarGroup nbGroupClient;
		private NavigationBarItem nbItemAudiogram;
		private NavigationBarItem nbItemNeedsAssessment;
		private NavigationBarGroup nbGroupInstruments;
		private NavigationBarItem nbItemSelection;
		private NavigationBarItem nbItemOrderForm;
		private NavigationBarGroup nbGroupPreFitting;
		private NavigationBarItem nbItemFittingFormula;
		private NavigationBarItem nbItemRECD;
		private NavigationBarItem nbItemREUG;
		private NavigationBarGroup nbGroupFitting;
		private NavigationBarItem nbItemInitialFit;
		private NavigationBarItem nbItemFollowUpFit;
		private NavigationBarItem nbItemAFT;
		private NavigationBarItem nbItemMFT;
		private NavigationBarGroup nbGroupEndFitting;
		private NavigationBarItem nbItemEndFitting;
		private NavigationBarItem nbItemOutcomeAssessment;
		private NavigationBar navigationBar;
		private NavigationBarItem nbItemInsituAudiometry;
		private NavigationBarItem nbItemFrCDiagnostics;
		private NavigationBarItem nbItemSignalProcessing;

		private System.ComponentModel.Container components = null;

		#endregion

		#region Constructor

		public NavigationPanel()
		{
			InitializeComponent();
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		#endregion

		/// <summary>
		/// Must run once after construction; items removed here are no longer in their groups, so
		/// UpdateSelection can never match them.
		/// </summary>
		public void Initialize()
		{
			if (CommonData.IsNoah)
			{
				nbGroupClient.Items.Remove(nbItemPersonalData);
				nbGroupClient.Items.Remove(nbItemAudiogram);
			}
			if (!GuiConfig.ShowFrCDiagnosticsForm)
			{
				nbGroupPreFitting.Items.Remove(nbItemFrCDiagnostics);
			}
			AddTriggers();
			MainFormManager.Instance.FormSelected += formManager_FormSelected;
			Commands.UpdateUI += Commands_UpdateUI;
		}

		public void UpdateSelection()
		{
			IFormBase currentForm = MainFormManager.Instance.CurrentForm;
			if (currentForm == null)
				return;

			foreach (NavigationBarGroup group in navigationBar.Groups)
			{
				foreach (NavigationBarItem item in group.Items)
				{
					// Matching compares the tag with the runtime type's full name. For example, a
					// current FormAudiogram gives "ZalleRo.FittingApp.Fentanix.FormAudiogram",
					// which matches nbItemAudiogram. Hidden items and untagged items such as the
					// order form are skipped, and the first match ends the search.
					if (item.Visible && item.Tag != null && ((string) item.Tag == currentForm.GetType().ToString()))
					{
						if (navigationBar.SelectedItem != item)
						{
							// The expand handler is detached while selecting. If selecting the
							// item expands its group, that handler would otherwise replace the
							// selection with the group's first item.
							navigationBar.GroupExpandChanged -= navigationBar_GroupExpandChanged;
							navigationBar.SelectedItem = item;
							navigationBar.GroupExpandChanged += navigationBar_GroupExpandChanged;
						}

						return;
					}
				}
			}
		}

		#region Help methods

		private void AddTriggers()
		{
			// Form select triggers (work/organizer forms)
			Commands.AddTriggerItem(Commands.CmdSelectForm, navigationBar);
		}

		private void RemoveTriggers()
		{
			Commands.RemoveTriggerItem(Commands.CmdSelectForm, navigationBar);
		}

		#endregion

		#region Event handlers

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				if (Commands.Initialized)
				{
					RemoveTriggers();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		private void formManager_FormSelected(object sender, FormSelectedEventArgs e)
		{
			if (CommonData.IsWizard)
				return;
			UpdateSelection();
		}

		private void Commands_UpdateUI(object sender, EventArgs e)
		{
			if (CommonData.IsWizard)
				return;

			bool patientSelected = CommonData.AnyPatientSelected;
			// An instrument counts as selected only together with a patient. For example, with a
			// patient but no instrument, Instruments and End Fitting are enabled but Pre-Fitting
			// and Fitting are disabled.
			bool hiSelected = patientSelected && CommonData.AnyHiSelected;

			nbItemAudiogram.Enabled = patientSelected;

			ZalleRo.AppPlatform.FittingMode fittingMode =
				CommonData.FacadeRoot.GetPreferencesNode().ActiveFittingMode;

			// Needs and outcome assessment, and under Noah the whole client group, need both a
			// patient and the Standard or Custom fitting mode.
			bool enableFittingLogic = patientSelected && 
				( fittingMode == ZalleRo.AppPlatform.FittingMode.Standard ||
				fittingMode == ZalleRo.AppPlatform.FittingMode.Custom);

			nbItemNeedsAssessment.Enabled = enableFittingLogic;
			nbItemOutcomeAssessment.Enabled = enableFittingLogic;
			
			if( CommonData.IsNoah )
				nbGroupClient.Enabled = enableFittingLogic;

			nbGroupInstruments.Enabled = patientSelected;

			nbGroupPreFitting.Enabled = hiSelected;
			nbGroupFitting.Enabled = hiSelected;
			nbGroupEndFitting.Enabled = patientSelected;

			// The current fitting is checked for null before its frequency compression flag is
			// read.
			nbItemFrCDiagnostics.Enabled = hiSelected &&
				( FittingTools.GetCurrentFitting( Side.Both ) != null ) &&
				FittingTools.GetCurrentFitting( Side.Both ).IsFrequencyCompressionSupported;

			if( hiSelected && (GuiOption.IsHongkong_I || GuiOption.IsAlize_I || GuiOption.IsNathosLike) )
			{
				// The item's Enabled flag doubles as the record of whether it is in the
				// pre-fitting group. The item is therefore inserted at position 2 or removed only
				// when that state changes, not again on later updates.
				if ( !nbItemSignalProcessing.Enabled )
				{
					nbGroupPreFitting.Items.Insert(2, nbItemSignalProcessing);
					nbItemSignalProcessing.Enabled = true;
				}
			}
			else
			{
				if( nbItemSignalProcessing.Enabled )
				{
					nbGroupPreFitting.Items.Remove( nbItemSignalProcessing );
					nbItemSignalProcessing.Enabled = false;
				}
			}

			// Plain mode disables initial fit, follow-up and AFT; MFT is left as it is.
			if( Commands.IsPlainModeEnabled )
			{
				nbItemInitialFit.Enabled = false;
				nbItemFollowUpFit.Enabled = false;
				nbItemAFT.Enabled = false;
			}
			else
			{
				nbItemInitialFit.Enabled = true;
				nbItemFollowUpFit.Enabled = true;
				nbItemAFT.Enabled = true;
			}

			UpdateSelection();
		}

		private void navigationBar_GroupExpandChanged(object sender, NavigationBarGroupChangedEventArgs e)
		{
			// Every group is expected to hold at least one item.
			if( e.Group.Expanded )
			{
				// Activate first form by default
				navigationBar.SelectedItem = e.Group.Items[0];

				// log in Trace window
				FALogHelper.TraceCommand(this, "GroupChanged", null,
					"Group.Text", e.Group.Text);
			}
		}

		private void navigationBar_GroupExpandChanging(
			object sender, NavigationBarGroupChangingEventArgs e)
		{
			//Cancel expanding of navigation bar groups without childs to prevent
			//scrolling of form due to ER 3371
			if( e.HasSelectedItem && !e.WillExpand )
			{
				navigationBar.SelectedItem = e.Group.Items[0];
				e.Canceled = true;
			}

		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Each Tag set here is the type name that UpdateSelection compares with the current form.
		/// The order form gets no Tag and starts hidden and disabled.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (NavigationPanel));
			this.navigationBar = new ZalleRo.AppPlatform.Gui.NavigationBar();
			this.nbGroupClient = new ZalleRo.AppPlatform.Gui.NavigationBarGroup();
			this.nbItemPersonalData = new ZalleRo.AppPlatform.Gui.NavigationBarItem();
			this.nbItemAudiogram = new ZalleRo.AppPlatform.Gui.NavigationBarItem();
			this.nbItemNeedsAssessment = new ZalleRo.AppPlatform.Gui.NavigationBarItem();
			this.nbGroupInstruments = new ZalleRo.AppPlatform.Gui.NavigationBarGroup();
			this.nbItemSelection = new ZalleRo.AppPlatform.Gui.NavigationBarItem();
			this.nbItemOrderForm = new ZalleRo.AppPlatform.Gui.NavigationBarItem();
			this.nbGroupPreFitting = new ZalleRo.AppPlatform.Gui.NavigationBarGroup();
			this.nbItemInsituAudiometry = new ZalleRo.AppPlatform.Gui.NavigationBarItem();
			this.nbItemFrCDiagnostics = new ZalleRo.AppPlatform.Gui.NavigationBarItem();			
			this.nbItemFittingFormula = new ZalleRo.AppPlatform.Gui.NavigationBarItem();
			this.nbItemRECD = new ZalleRo.AppPlatform.Gui.NavigationBarItem();
			this.nbItemREUG = new ZalleRo.AppPlatform.Gui.NavigationBarItem();
			this.nbGroupFitting = new ZalleRo.AppPlatform.Gui.NavigationBarGroup();
			this.nbItemInitialFit = new ZalleRo.AppPlatform.Gui.NavigationBarItem();
			this.nbItemFollowUpFit = new ZalleRo.AppPlatform.Gui.NavigationBarItem();
			this.nbItemAFT = new ZalleRo.AppPlatform.Gui.NavigationBarItem();
			this.nbItemMFT = new ZalleRo.AppPlatform.Gui.NavigationBarItem();
			this.nbGroupEndFitting = new ZalleRo.AppPlatform.Gui.NavigationBarGroup();
			this.nbItemEndFitting = new ZalleRo.AppPlatform.Gui.NavigationBarItem();
			this.nbItemOutcomeAssessment = new ZalleRo.AppPlatform.Gui.NavigationBarItem();
			this.nbItemSignalProcessing = new ZalleRo.AppPlatform.Gui.NavigationBarItem();
      ((System.ComponentModel.ISupportInitialize)(this.navigationBar)).BeginInit();
			this.SuspendLayout();
			// 
			// navigationBar
			// 
			this.navigationBar.AutoCollapse = true;
			this.navigationBar.CurveExtent = 15;
			resources.ApplyResources(this.navigationBar, "navigationBar");
			this.navigationBar.GapHeight = 4;
			this.navigationBar.GroupFont = new System.Drawing.Font("Tahoma", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.navigationBar.Groups.AddRange(new ZalleRo.AppPlatform.Gui.NavigationBarGroup[] {
																																																this.nbGroupClient,
																																																this.nbGroupInstruments,
																																																this.nbGroupPreFitting,
																																																this.nbGroupFitting,
																																																this.nbGroupEndFitting});
			this.navigationBar.ItemIndent = 6;
			this.navigationBar.Name = "navigationBar";
			this.navigationBar.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.navigationBar.GroupExpandChanging += new ZalleRo.AppPlatform.Gui.NavigationBarGroupChangingEventHandler(this.navigationBar_GroupExpandChanging);
			this.navigationBar.GroupExpandChanged += new ZalleRo.AppPlatform.Gui.NavigationBarGroupChangedEventHandler(this.navigationBar_GroupExpandChanged);
			// 
			// nbGroupClient
			// 
			this.nbGroupClient.Items.AddRange(new ZalleRo.AppPlatform.Gui.NavigationBarItem[] {
																																															this.nbItemPersonalData,
																																															this.nbItemAudiogram,
																																															this.nbItemNeedsAssessment});
			resources.ApplyResources(this.nbGroupClient, "nbGroupClient");
			// 
			// nbItemPersonalData
			// 
			nbItemPersonalData.Tag = "ZalleRo.FittingApp.Fentanix.FormClientData";
			resources.ApplyResources(this.nbItemPersonalData, "nbItemPersonalData");
			// 
			// nbItemAudiogram
			// 
			nbItemAudiogram.Tag = "ZalleRo.FittingApp.Fentanix.FormAudiogram";
			resources.ApplyResources(this.nbItemAudiogram, "nbItemAudiogram");
			// 
			// nbItemNeedsAssessment
			// 
			nbItemNeedsAssessment.Tag = "ZalleRo.FittingApp.Fentanix.FormCosi";
			resources.ApplyResources(this.nbItemNeedsAssessment, "nbItemNeedsAssessment");
			// 
			// nbGroupInstruments
			// 
			this.nbGroupInstruments.Items.AddRange(new ZalleRo.AppPlatform.Gui.NavigationBarItem[] {
																																																	this.nbItemSelection,
																																																	this.nbItemOrderForm});
			resources.ApplyResources(this.nbGroupInstruments, "nbGroupInstruments");
			// 
			// nbItemSelection
			// 
			nbItemSelection.Tag = "ZalleRo.FittingApp.Fentanix.FormInstrument";
			resources.ApplyResources(this.nbItemSelection, "nbItemSelection");
			// 
			// nbItemOrderForm
			// 
			this.nbItemOrderForm.Enabled = false;
			resources.ApplyResources(this.nbItemOrderForm, "nbItemOrderForm");
			this.nbItemOrderForm.Visible = false;
			// 
			// nbGroupPreFitting
			// 
			this.nbGroupPreFitting.Expanded = true;
			this.nbGroupPreFitting.Items.AddRange(new ZalleRo.AppPlatform.Gui.NavigationBarItem[] {
                                                                                                      this.nbItemInsituAudiometry,
                                                                                                      this.nbItemFrCDiagnostics,
																																																			this.nbItemFittingFormula,	
																																																			this.nbItemSignalProcessing,
																																																			this.nbItemRECD,
																																																			this.nbItemREUG});
			resources.ApplyResources(this.nbGroupPreFitting, "nbGroupPreFitting");
			// 
			// nbItemInsituAudiometry
			// 
			nbItemInsituAudiometry.Tag = "ZalleRo.FittingApp.Fentanix.FormInsituAudiometry";
			resources.ApplyResources(this.nbItemInsituAudiometry, "nbItemInsituAudiometry");
			//
			// nbItemFrCDiagnostics
			//
			nbItemFrCDiagnostics.Tag = "ZalleRo.FittingApp.Fentanix.FrCDiagnostics.FormFrCDiagnostics";
			resources.ApplyResources(this.nbItemFrCDiagnostics, "nbItemFrCDiagnostics");
			// 	
			// nbItemFittingFormula
			// 
			this.nbItemFittingFormula.Tag = "ZalleRo.FittingApp.Fentanix.FormTarget";
			resources.ApplyResources(this.nbItemFittingFormula, "nbItemFittingFormula");
			// 
			// nbItemRECD
			// 
			this.nbItemRECD.Tag = "ZalleRo.FittingApp.Fentanix.FormRECD";
			resources.ApplyResources(this.nbItemRECD, "nbItemRECD");
			// 
			// nbItemREUG
			// 
			this.nbItemREUG.Tag = "ZalleRo.FittingApp.Fentanix.FormOEG";
			resources.ApplyResources(this.nbItemREUG, "nbItemREUG");
			// 
			// nbGroupFitting
			// 
			this.nbGroupFitting.Items.AddRange(new ZalleRo.AppPlatform.Gui.NavigationBarItem[] {
																																															this.nbItemInitialFit,
																																															this.nbItemFollowUpFit,
																																															this.nbItemAFT,
                                                                                                      this.nbItemMFT});
			resources.ApplyResources(this.nbGroupFitting, "nbGroupFitting");
			// 
			// nbItemInitialFit
			// 
			nbItemInitialFit.Tag = "ZalleRo.FittingApp.Fentanix.FormInitialFit";
			resources.ApplyResources(this.nbItemInitialFit, "nbItemInitialFit");
			// 
			// nbItemFollowUpFit
			// 
			nbItemFollowUpFit.Tag = "ZalleRo.FittingApp.Fentanix.FormFollowUp";
			resources.ApplyResources(this.nbItemFollowUpFit, "nbItemFollowUpFit");
			// 
			// nbItemAFT
			// 
			this.nbItemAFT.Tag = "ZalleRo.FittingApp.Fentanix.FormAFT";
			resources.ApplyResources(this.nbItemAFT, "nbItemAFT");
			// 
			// nbItemMFT
			// 
			this.nbItemMFT.Tag = "ZalleRo.FittingApp.Fentanix.FormMFT";
			resources.ApplyResources(this.nbItemMFT, "nbItemMFT");
			// 
			// nbGroupEndFitting
			// 
			this.nbGroupEndFitting.Items.AddRange(new ZalleRo.AppPlatform.Gui.NavigationBarItem[] {
                                                                                                     this.nbItemEndFitting,
                                                                                                     this.nbItemOutcomeAssessment});
			resources.ApplyResources(this.nbGroupEndFitting, "nbGroupEndFitting");
			// 
			// nbItemEndFitting
			// 
			nbItemEndFitting.Tag = "ZalleRo.FittingApp.Fentanix.FormEndFitting";
			resources.ApplyResources(this.nbItemEndFitting, "nbItemEndFitting");
			// 
			// nbItemOutcomeAssessment
			// 
			nbItemOutcomeAssessment.Tag = "ZalleRo.FittingApp.Fentanix.FormOutcome";
			resources.ApplyResources(this.nbItemOutcomeAssessment, "nbItemOutcomeAssessment");
			// 
			// nbItemSignalProcessing
			// 
			nbItemSignalProcessing.Tag = "ZalleRo.FittingApp.Fentanix.IpfgForms.FormSignalProcessing";
			resources.ApplyResources(this.nbItemSignalProcessing, "nbItemSignalProcessing");
			// 
			// NavigationPanel
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(navigationBar);
			this.Name = "NavigationPanel";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.navigationBar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
