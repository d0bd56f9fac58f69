/*
 * Presents a hearing-report selection panel. Initialize takes a reporting object and loads its
 * available report types. It then applies pending changes to both sides' current fittings, fills
 * five checkbox groups with fixed report ids and fills the language list. Each item carries its
 * report id in Tag and is disabled when that id is missing from the available list; checking a
 * passport item checks the instruction items, and any check change raises SelectionChanged.
 * GetSelectedList turns checked items into report types and, when page numbers are wanted, records
 * how passport and instruction pages add up in lists the page properties expose. Initialize must
 * run before the selection properties are read, since every lookup iterates the available reports.
 */
#region  Using

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Reporting;
using ZalleRo.FittingApp.Fentanix.Reporting;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Collections.Generic;
using CheckBox = ZalleRo.AppPlatform.Gui.CheckBox;
using ComboBox = ZalleRo.AppPlatform.Gui.ComboBox;
using GroupBox = ZalleRo.AppPlatform.Gui.GroupBox;
using galbeRioReporting = ZalleRo.FittingApp.Fentanix.Reporting.iPfgReporting;
using GalbeRioReportId = ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportId;
using GalbeRioReportType = ZalleRo.FittingApp.Fentanix.Reporting.IPfgReportType;
using PictureBox = System.Windows.Forms.PictureBox;
using galbeRioReportBuilderBase = ZalleRo.FittingApp.Fentanix.Reporting.iPfgReportBuilderBase;

#endregion

namespace ZalleRo.FittingApp.Fentanix
{
	public class FormReportingHearing : UserControl
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set by Initialize from the reporting object; every lookup method iterates it, so it must
		/// be non-null before InitReports runs.
		/// </summary>
		private IReportType[] _AvailableReports = null;
		/// <summary>
		/// Parallel lists filled by GetSelectedList: entry n of each list belongs to the report
		/// type at entry n of _passportReportTypes.
		/// </summary>
		private List<int> _passportPagesTotal = new List<int>();
		private List<int> _passportPagesCurrent = new List<int>();
		private List<IReportType> _passportReportTypes = new List<IReportType>();

		/// <summary>
		/// Returned by GetNumberPassportPagesByHIType when a relevant side is BTE, and stored by
		/// Initialize as the current page.
		/// </summary>
		private int ConstPagesPassport = 3; // stored in local variable, because it might be different, depending on the number of hearing instruments
		/// <summary>
		/// Returned by GetNumberPassportPagesByHIType when no relevant side is BTE.
		/// </summary>
		private int ConstPagesPassportNotBTE = 2; // stored in local variable, because it might be different, depending on the number of hearing instruments

		private CaptionPanel ReportLanguagePanel;
		private ComboBox comboBoxLanguage;
		private System.Windows.Forms.Label labelLanguage;
		private GroupBox groupBoxSoundRecover;
		private MultiCheckBox multiCheckSoundRecover;
		private GroupBox groupBoxPassport;
		private MultiCheckBox multiCheckInstructions;
		private PictureBox pictureBox1;
		private MultiCheckBox multiCheckPassport;
		private GroupBox groupBoxCommunication;
		private galbeRioReporting _Reporting;
		private int _pageCurrent = 0;
		private GalbeRioReportId[] _passportReports = null;
		private GroupBox groupBoxCare;
		private MultiCheckBox multiCheckCare;
		private MultiCheckBox multiCheckCommunication;

		/// <summary>
		/// Raised through OnSelectionChanged whenever any group's check state changes, and once at
		/// the end of Initialize.
		/// </summary>
		internal event EventHandler SelectionChanged;

		public FormReportingHearing()
		{
			InitializeComponent();
		}

		public void Initialize(galbeRioReporting reporting)
		{
			// Stored first because the lookups in InitReports read its available-report list.
			_Reporting = reporting;

			// get available report types
			_AvailableReports = _Reporting.GetAvailableReports();

			// set start page
			_pageCurrent = ConstPagesPassport;

			// Apply current settings
			ICurrentPatient patient = FittingUtils.CurrentPatient;
			// Both sides' current fittings get ApplyChanges before the lists are built; a side
			// without a current fitting is skipped.
			if (patient != null)
			{
				IFittingNode currentfitting = patient.GetCurrentFitting(Side.Left);
				if (currentfitting != null)
				{
					currentfitting.ApplyChanges();
				}
				currentfitting = patient.GetCurrentFitting(Side.Right);
				if (currentfitting != null)
				{
					currentfitting.ApplyChanges();
				}
			}

			// init form
			InitReports();
			InitLanguage();

			// selection changed => display settings on the UI and also to date
			OnSelectionChanged(this, null);
		}

		public CultureInfo CultureInfo
		{
			get
			{
				// Null when nothing is selected or the selected value is not a CultureInfo.
				return comboBoxLanguage.SelectedValue as CultureInfo;
			}
		}

		public GalbeRioReportType[] SelectedReports
		{
			get
			{
				// return all reports
				return GetSelectedList(true);
			}
		}

		public List<IReportType> SelectedReportsFirstLevel
		{
			// Returns the list from the most recent GetSelectedList call; it holds the passport
			// type only when that call counted pages and found instruction pages beyond the
			// passport pages.
			get
			{
				// return reports with a first level hierarchy (passport, s&r, communication, care)
				return PassportReportTypes;
			}
		}

		// page counters always return the outer page totals

		public List<int> PassportPagesTotal
		{
			// GetSelectedList assigns new lists rather than clearing these, so a reference
			// obtained earlier keeps its old values.
			get
			{
				return _passportPagesTotal;
			}
		}
		public List<int> PassportPagesCurrent
		{
			get
			{
				return _passportPagesCurrent;
			}
		}

		private GalbeRioReportId[] PassportReports
		{
			get
			{
				return _passportReports;
			}
			set
			{
				_passportReports = value;
			}
		}

		private List<IReportType> PassportReportTypes
		{
			get
			{
				return _passportReportTypes;
			}
			set
			{
				_passportReportTypes = value;
			}
		}

		private void InitLanguage()
		{
			// GUI culture name compared with each CultureInfo.Name to preselect the matching
			// entry; index 0 is kept when none matches.
			string utilCulture = galbeRioReportBuilderBase.GetCurrentCultureGui();
			// The keys are copied into a string array, so a non-string key would make that cast
			// throw.
			ArrayList items = new ArrayList(Languages.Instance.AllChinookLanguages.Keys);
			ArrayList l = new ArrayList(items.Count);
			var languages = Languages.Instance.GetDisplayLanguages((string[])items.ToArray(typeof(string)));

			int currentLanguage = 0;
			foreach (var key in languages.Keys)
			{
				CultureInfo ci = languages[key] as CultureInfo;
				// Key is the display text and Value the CultureInfo, matching the DisplayMember
				// and ValueMember set below.
				var li = new ListEntry((string)key, ci);
				l.Add(li);

				//get current language
				if (ci.Name == utilCulture)
				{
					// Index of the entry just added; if several entries match, the last one wins.
					currentLanguage = (l.Count - 1);
				}
			}
			comboBoxLanguage.DataSource = l;
			comboBoxLanguage.DisplayMember = "Key";
			comboBoxLanguage.ValueMember = "Value";
			comboBoxLanguage.SelectedIndex = currentLanguage;
			comboBoxLanguage.EndUpdate();
		}

		private void InitReports()
		{
			// Each builder replaces the items of its own group only.
			InitReportsPassport();
			InitReportsInstructions();
			InitReportsSoundRecover();
			InitReportsCommunication();
			InitReportsCare();
		}

		private void InitReportsPassport()
		{
			// order of items within a multicheckbox item
			GalbeRioReportId[] reports = new GalbeRioReportId[] { 
				GalbeRioReportId.REPORT_PASSPORT
			};
			// Besides OnSelectionChanged, passport changes also go to OnPassportChanged, which
			// checks or resets the instruction items.
			PassportReports = reports;
			InitMultiCheckBox(multiCheckPassport, reports);
			multiCheckPassport.CheckChanged += new ControlEventHandler(OnPassportChanged);

		}
		private void InitReportsInstructions()
		{
			// order of items within a multicheckbox item
			GalbeRioReportId[] reports = new GalbeRioReportId[] { 
				GalbeRioReportId.REPORT_IMPORTANT_INFORMATION,
				GalbeRioReportId.REPORT_BTE_BATTERY_INSTRUCTION,
				GalbeRioReportId.REPORT_BATTERY_INSTRUCTIONS,
				GalbeRioReportId.REPORT_ACCESSORIES,
				GalbeRioReportId.REPORT_POSITION_BTE,
				GalbeRioReportId.REPORT_POSITION_BTE_GUIDELINES,
				GalbeRioReportId.REPORT_FM_OPERATION_INSTRUCTION,
				GalbeRioReportId.CONFIRMATION_OF_DELIVERY
			};
			// Rebuilt by OnPassportChanged whenever no passport item is checked, which drops all
			// instruction checks.
			InitMultiCheckBox(multiCheckInstructions, reports);
		}
		private void InitReportsSoundRecover()
		{
			// order of items within a multicheckbox item
			GalbeRioReportId[] reports = new GalbeRioReportId[] { 
				GalbeRioReportId.REPORT_FIT_TO_SR
			};
			InitMultiCheckBox(multiCheckSoundRecover, reports);
		}
		private void InitReportsCommunication()
		{
			// order of items within a multicheckbox item
			GalbeRioReportId[] reports = new GalbeRioReportId[] { 
				GalbeRioReportId.REPORT_PATIENT_GUIDE,
				GalbeRioReportId.REPORT_SPEECH_SCORE
			};
			InitMultiCheckBox(multiCheckCommunication, reports);
		}
		private void InitReportsCare()
		{
			// order of items within a multicheckbox item
			GalbeRioReportId[] reports = new GalbeRioReportId[] { 
				GalbeRioReportId.REPORT_PERSONAL_CARE,
				GalbeRioReportId.REPORT_ACCESSORIES_GUIDE
			};
			InitMultiCheckBox(multiCheckCare, reports);
		}

		/// <summary>
		/// Items are added in the order of reports, and each item's Tag holds its GalbeRioReportId,
		/// which the selection code casts back. Unavailable reports are shown but disabled.
		/// </summary>
		private void InitMultiCheckBox(MultiCheckBox multiCheckBox, GalbeRioReportId[] reports)
		{
			// Clearing first lets this run again on the same group, as OnPassportChanged does for
			// the instructions.
			if (multiCheckBox.Items.Count > 0) multiCheckBox.Items.Clear();

			foreach (GalbeRioReportId report in reports)
			{
				bool isAvailable = ReportAvailable(report);

				multiCheckBox.AddItem(galbeRioReportBuilderBase.GetReportTitle(report), report);
				// The item just added is the last one, so Count - 1 addresses it.
				multiCheckBox.Items[multiCheckBox.Items.Count - 1].Enabled = isAvailable;

			}
			// Removing before adding keeps one OnSelectionChanged subscription per group, however
			// often the group is rebuilt.
			multiCheckBox.CheckChanged -= new ControlEventHandler(OnSelectionChanged);
			multiCheckBox.CheckChanged += new ControlEventHandler(OnSelectionChanged);
		}

		/// <summary>
		/// Linear search; every available entry is cast to GalbeRioReportType, so a different
		/// IReportType implementation in the list throws InvalidCastException.
		/// </summary>
		private bool ReportAvailable(GalbeRioReportId report)
		{
			foreach (IReportType rt in _AvailableReports)
			{
				GalbeRioReportType pfgrt = (GalbeRioReportType)rt;
				if (report == pfgrt.ReportId) return true;
			}
			return false;
		}
		private GalbeRioReportType GetReportType(GalbeRioReportId report)
		{
			foreach (IReportType rt in _AvailableReports)
			{
				GalbeRioReportType pfgrt = (GalbeRioReportType)rt;
				if (report == pfgrt.ReportId) return pfgrt;
			}
			// Null when the id is not available; callers add this null to their lists unchanged.
			return null;
		}

		// gets the report types for several reports without taking into
		// consideration the state of the fitting comment checkboxes
		private ArrayList GetReportTypes(Array items)
		{
			ArrayList reportTypes = new ArrayList();

			// The foreach casts each element to GalbeRioReportId, so the array passed in must hold
			// report ids.
			foreach (GalbeRioReportId report in items)
			{
				GalbeRioReportType reportType = GetReportType(report);

				reportTypes.Add(reportType);
			}
			return reportTypes;
		}

		private ArrayList GetReportTypesInstruction(Array items, CheckBox cb)
		{
			ArrayList reportTypes = new ArrayList();

			foreach (GalbeRioReportId report in items)
			{
				GalbeRioReportType reportType = GetReportType(report);

				reportTypes.Add(reportType);
			}
			return reportTypes;
		}

		// gets the report types for several reports and overrides
		// the state of the comment checkboxes from the settted ones
		private ArrayList GetReportTypes(Array items, bool showFittingComment)
		{
			ArrayList reportTypes = new ArrayList();

			foreach (GalbeRioReportId report in items)
			{
				GalbeRioReportType reportType = GetReportType(report, showFittingComment);

				reportTypes.Add(reportType);
			}
			return reportTypes;
		}

		// gets the report type and overrides
		// the state of the comment checkbox from the settted one
		private GalbeRioReportType GetReportType(GalbeRioReportId report, bool showFittingComment)
		{
			foreach (IReportType rt in _AvailableReports)
			{
				GalbeRioReportType pfgrt = (GalbeRioReportType)rt;
				if (report == pfgrt.ReportId)
				{
					// The flag is set on the instance held in _AvailableReports, so it stays in
					// effect for later lookups of the same report.
					pfgrt.ShowComment = showFittingComment;
					return pfgrt;
				}
			}
			return null;
		}

		public void DisplayPrintSetup()
		{
			// Delegates to the reporting object passed to Initialize.
			_Reporting.PrintSetup();

		}

		private GalbeRioReportType[] GetSelectedList(bool hasPageNumbers)
		{
			ArrayList selectedReports = new ArrayList();
			int numberPagesPassport = 0; // number of passport pages
			int numberPagesPassportTotal = 0; // number of passport pages and Instructions

			// initialize page arrays
			_passportPagesTotal = new List<int>();
			// Fresh lists on every call, so the page data reflects only this selection.
			_passportPagesCurrent = new List<int>();

			// for page counters => these are reference to the reports that consist of the "outer" page total
			_passportReportTypes = new List<IReportType>();

			// Iterating over childs
			if (multiCheckPassport.Items.Count > 0 && multiCheckPassport.CheckedItems.Length > 0)
			{
				// Each checked passport item adds its own type followed by all checked instruction
				// types, so instructions come right after the passport in the result.
				for (int i = 0; i < multiCheckPassport.Items.Count; i++)
				{
					CheckBox cb = multiCheckPassport.Items[i] as CheckBox;
					if (cb.Checked == true)
					{
						// add passport when instructions checkbox is selected
						selectedReports.Add(GetReportType((GalbeRioReportId)multiCheckPassport.Items[i].Tag));
						// add also instruction pages
						selectedReports.AddRange(GetReportTypes((multiCheckInstructions.CheckedItems)));
					}
				}


				// adjust passport pages
				if (hasPageNumbers == true)
				{
					numberPagesPassport = GetNumberPassportPagesByHIType(); // number of passport page depends on the level of hearing instruments
					// Example: binaural with one BTE side gives 3 passport pages; with 4
					// instructions checked the total is 7, and since 3 < 7 the passport is
					// recorded with current 3 and total 7. With no instructions checked the total
					// equals 3 and nothing is recorded.
					numberPagesPassportTotal = numberPagesPassport + multiCheckInstructions.CheckedItems.Length;
					if (numberPagesPassport > 0 && numberPagesPassportTotal > 0 && numberPagesPassport < numberPagesPassportTotal)
					{
						_passportReportTypes.Add(GetReportType(GalbeRioReportId.REPORT_PASSPORT));
						_passportPagesCurrent.Add(numberPagesPassport);
						_passportPagesTotal.Add(numberPagesPassportTotal);
					}


				}

			}
			else // Passport or SoundReover or Instructions
			{
				// Reached when no passport item is checked or the group is empty, so checked
				// instructions are still added, without page counting.
				selectedReports.AddRange(GetReportTypes(multiCheckPassport.CheckedItems));
				selectedReports.AddRange(GetReportTypes(multiCheckInstructions.CheckedItems));

			}

			// The remaining groups follow in fixed order: sound recover, communication, care.
			selectedReports.AddRange(GetReportTypes(multiCheckSoundRecover.CheckedItems));

			selectedReports.AddRange(GetReportTypes(multiCheckCommunication.CheckedItems));

			selectedReports.AddRange(GetReportTypes(multiCheckCare.CheckedItems));

			// Null entries from unavailable ids are copied into the typed array as null elements.
			return (GalbeRioReportType[])selectedReports.ToArray(typeof(GalbeRioReportType));
		}

		// the number of passport pages depends on the hearing instruments level
		internal int GetNumberPassportPagesByHIType()
		{
			// Binaural fittings count as BTE when either side is BTE; otherwise only the selected
			// side's style decides.
			if (FittingUtils.CurrentFitting.IsBinaural)
			{
				if ((FittingUtils.GetCurrentStyle(Side.Left) == Style.BTE) || (FittingUtils.GetCurrentStyle(Side.Right) == Style.BTE))
				{
					return ConstPagesPassport;
				}
			}
			else
			{
				if (FittingUtils.GetCurrentStyle(FittingUtils.SelectedSide) == Style.BTE)
				{
					return ConstPagesPassport;
				}
			}
			return ConstPagesPassportNotBTE;
		}


		internal bool IsAnythingSelected
		{
			get
			{
				// Calls GetSelectedList without page numbers, which still replaces the page lists
				// with empty ones.
				return (GetSelectedList(false).Length > 0);
			}
		}

		private bool IsReportSelected(MultiCheckBox checkbox, GalbeRioReportId reportId)
		{
			// Quick exit when the group has no checked items.
			if (checkbox.CheckedItems.Length == 0) return false;

			foreach (CheckBox cb in checkbox.Items)
			{
				if ((GalbeRioReportId)cb.Tag == reportId && cb.Checked == true) return true;
			}
			return false;
		}

		internal void OnSelectionChanged(object sender, ControlEventArgs e)
		{
			if (SelectionChanged != null)
			{
				SelectionChanged(sender, e);
			}
		}
		internal void OnPassportChanged(object sender, ControlEventArgs e)
		{
			// uncheck instructions
			if (multiCheckPassport.CheckedItems.Length == 0)
			{
				// With no passport checked, the instruction items are rebuilt, which clears their
				// checks and re-applies availability.
				InitReportsInstructions();
				return;
			}
			// check all instructions
			for (int i = 0; i < multiCheckInstructions.Items.Count; i++)
			{
				CheckBox cb = multiCheckInstructions.Items[i] as CheckBox;
				// The FM instruction is checked only when ReportBuilderTools.HasFMAccessories is
				// true; every other enabled item is checked regardless.
				if ((GalbeRioReportId)cb.Tag != GalbeRioReportId.REPORT_FM_OPERATION_INSTRUCTION || ((GalbeRioReportId)cb.Tag == GalbeRioReportId.REPORT_FM_OPERATION_INSTRUCTION && ReportBuilderTools.HasFMAccessories()))
				{
					if (cb.Enabled)
						cb.Checked = (true);
				}
			}
		}

		private void UpdateFMSystemReports(GalbeRioReportId reportId)
		{
			CheckBox cbPassport = null;
			CheckBox cbInstructions = null;
			for (int i = 0; i < multiCheckPassport.Items.Count; i++)
			{
				// After this loop cbPassport holds the last passport item, or null if the group is
				// empty.
				cbPassport = multiCheckPassport.Items[i] as CheckBox;
			}
			for (int i = 0; i < multiCheckInstructions.Items.Count; i++)
			{
				cbInstructions = multiCheckInstructions.Items[i] as CheckBox;
				if ((GalbeRioReportId)cbInstructions.Tag == GalbeRioReportId.REPORT_FM_OPERATION_INSTRUCTION)
				{
					// The FM instruction item is enabled exactly when that passport item is
					// checked; with no passport item its state is left as it was.
					if (cbPassport != null) cbInstructions.Enabled = cbPassport.Checked;
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only a disposing call releases the designer container; base.Dispose runs in both
			// cases.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReportingHearing));
			this.groupBoxCommunication = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.multiCheckCommunication = new ZalleRo.AppPlatform.Gui.MultiCheckBox();
			this.groupBoxPassport = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.multiCheckInstructions = new ZalleRo.AppPlatform.Gui.MultiCheckBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.multiCheckPassport = new ZalleRo.AppPlatform.Gui.MultiCheckBox();
			this.groupBoxSoundRecover = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.multiCheckSoundRecover = new ZalleRo.AppPlatform.Gui.MultiCheckBox();
			this.ReportLanguagePanel = new ZalleRo.AppPlatform.Gui.CaptionPanel();
			this.comboBoxLanguage = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.labelLanguage = new System.Windows.Forms.Label();
			this.groupBoxCare = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.multiCheckCare = new ZalleRo.AppPlatform.Gui.MultiCheckBox();
			this.groupBoxCommunication.SuspendLayout();
			this.groupBoxPassport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.groupBoxSoundRecover.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ReportLanguagePanel)).BeginInit();
			this.ReportLanguagePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxLanguage)).BeginInit();
			this.groupBoxCare.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxCommunication
			// 
			this.groupBoxCommunication.BorderSize = ((uint)(1u));
			this.groupBoxCommunication.Controls.Add(this.multiCheckCommunication);
			resources.ApplyResources(this.groupBoxCommunication, "groupBoxCommunication");
			this.groupBoxCommunication.Name = "groupBoxCommunication";
			this.groupBoxCommunication.TabStop = false;
			// 
			// multiCheckCommunication
			// 
			this.multiCheckCommunication.ItemGap = ((uint)(3u));
			this.multiCheckCommunication.ItemHeight = ((uint)(25u));
			resources.ApplyResources(this.multiCheckCommunication, "multiCheckCommunication");
			this.multiCheckCommunication.Name = "multiCheckCommunication";
			// 
			// groupBoxPassport
			// 
			this.groupBoxPassport.BorderSize = ((uint)(1u));
			this.groupBoxPassport.Controls.Add(this.multiCheckInstructions);
			this.groupBoxPassport.Controls.Add(this.pictureBox1);
			this.groupBoxPassport.Controls.Add(this.multiCheckPassport);
			resources.ApplyResources(this.groupBoxPassport, "groupBoxPassport");
			this.groupBoxPassport.Name = "groupBoxPassport";
			this.groupBoxPassport.TabStop = false;
			// 
			// multiCheckInstructions
			// 
			this.multiCheckInstructions.ItemGap = ((uint)(5u));
			this.multiCheckInstructions.ItemHeight = ((uint)(25u));
			resources.ApplyResources(this.multiCheckInstructions, "multiCheckInstructions");
			this.multiCheckInstructions.Name = "multiCheckInstructions";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.DarkGray;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// multiCheckPassport
			// 
			this.multiCheckPassport.ItemGap = ((uint)(5u));
			this.multiCheckPassport.ItemHeight = ((uint)(25u));
			resources.ApplyResources(this.multiCheckPassport, "multiCheckPassport");
			this.multiCheckPassport.Name = "multiCheckPassport";
			// 
			// groupBoxSoundRecover
			// 
			this.groupBoxSoundRecover.BorderSize = ((uint)(1u));
			this.groupBoxSoundRecover.Controls.Add(this.multiCheckSoundRecover);
			resources.ApplyResources(this.groupBoxSoundRecover, "groupBoxSoundRecover");
			this.groupBoxSoundRecover.Name = "groupBoxSoundRecover";
			this.groupBoxSoundRecover.TabStop = false;
			// 
			// multiCheckSoundRecover
			// 
			this.multiCheckSoundRecover.ItemGap = ((uint)(5u));
			this.multiCheckSoundRecover.ItemHeight = ((uint)(25u));
			resources.ApplyResources(this.multiCheckSoundRecover, "multiCheckSoundRecover");
			this.multiCheckSoundRecover.Name = "multiCheckSoundRecover";
			// 
			// ReportLanguagePanel
			// 
			this.ReportLanguagePanel.BorderVisibility = ZalleRo.AppPlatform.Gui.BorderVisibility.Left;
			this.ReportLanguagePanel.ButtonImage = null;
			this.ReportLanguagePanel.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.ReportLanguagePanel.Controls.Add(this.comboBoxLanguage);
			this.ReportLanguagePanel.Controls.Add(this.labelLanguage);
			resources.ApplyResources(this.ReportLanguagePanel, "ReportLanguagePanel");
			this.ReportLanguagePanel.Name = "ReportLanguagePanel";
			this.ReportLanguagePanel.TextHeight = 20;
			// 
			// comboBoxLanguage
			// 
			this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxLanguage, "comboBoxLanguage");
			this.comboBoxLanguage.Name = "comboBoxLanguage";
			// 
			// labelLanguage
			// 
			resources.ApplyResources(this.labelLanguage, "labelLanguage");
			this.labelLanguage.Name = "labelLanguage";
			// 
			// groupBoxCare
			// 
			this.groupBoxCare.BorderSize = ((uint)(1u));
			this.groupBoxCare.Controls.Add(this.multiCheckCare);
			resources.ApplyResources(this.groupBoxCare, "groupBoxCare");
			this.groupBoxCare.Name = "groupBoxCare";
			this.groupBoxCare.TabStop = false;
			// 
			// multiCheckCare
			// 
			this.multiCheckCare.ItemGap = ((uint)(5u));
			this.multiCheckCare.ItemHeight = ((uint)(25u));
			resources.ApplyResources(this.multiCheckCare, "multiCheckCare");
			this.multiCheckCare.Name = "multiCheckCare";
			// 
			// FormReportingHearing
			// 
			this.Controls.Add(this.groupBoxCare);
			this.Controls.Add(this.groupBoxCommunication);
			this.Controls.Add(this.groupBoxPassport);
			this.Controls.Add(this.groupBoxSoundRecover);
			this.Controls.Add(this.ReportLanguagePanel);
			resources.ApplyResources(this, "$this");
			this.Name = "FormReportingHearing";
			this.groupBoxCommunication.ResumeLayout(false);
			this.groupBoxPassport.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.groupBoxSoundRecover.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ReportLanguagePanel)).EndInit();
			this.ReportLanguagePanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboBoxLanguage)).EndInit();
			this.groupBoxCare.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
