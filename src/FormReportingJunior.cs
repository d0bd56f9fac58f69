/*
 * A Windows Forms user control lets the user tick printable reports in several groups (passport
 * sheets, instructions, sound recover, child development, communication, care) and choose a report
 * language. It turns the ticked boxes into an ordered array of report types. Initialize must run
 * after construction: it stores the reporting service, fetches the reports that service offers,
 * fills every group and the language list, and raises SelectionChanged once. When any passport
 * sheet is ticked, GetSelectedList places the ticked instructions after each ticked sheet and
 * rebuilds three parallel page lists. OnPassportChanged keeps the instruction boxes in step with
 * the passport boxes.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;

using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Reporting;
using ZalleRo.FittingApp.Fentanix.Reporting;

using CheckBox = ZalleRo.AppPlatform.Gui.CheckBox;
using MultiCheckBox = ZalleRo.AppPlatform.Gui.MultiCheckBox;

namespace ZalleRo.FittingApp.Fentanix {
    /// <summary>
    /// FormReportingJunior
    /// </summary>
    public class FormReportingJunior : UserControl 
    {
        #region Instance Variables ***************************************************************

        /// <summary>
        /// Reporting service given to Initialize; it stays null until then, so PrintSetup and any
        /// selection call must come after Initialize.
        /// </summary>
        iPfgReporting _Reporting;
        /// <summary>
        /// Report types the service offers. Availability checks and type lookups scan this array in
        /// order and match on ReportId.
        /// </summary>
        IReportType[] _AvailableReports;
        /// <summary>
        /// The three passport sheet ids, set in InitReportsPassport.
        /// </summary>
        IPfgReportId[] _passportReports;
        /// <summary>
        /// The three FM instruction ids, set each time InitReportsJuniorInstructions runs.
        /// </summary>
        IPfgReportId[] _fmReports;

        /// <summary>
        /// These three lists run in parallel: the same index describes one ticked passport sheet,
        /// its start page and its page total. GetSelectedList rebuilds all three on every call.
        /// </summary>
        List<IReportType> _passportReportTypes = new List<IReportType>();
        private List<int> _passportPagesTotal = new List<int>();
        private List<int> _passportPagesCurrent = new List<int>();

        /// <summary>
        /// Passport page counts returned by GetNumberPassportPagesByHIType: 3 when a BTE style is
        /// fitted, otherwise 2.
        /// </summary>
        int ConstPagesPassport = 3;
        int ConstPagesPassportNotBTE = 2;
        int _pageCurrent;

        #endregion

        #region Instance Properties ***************************************************************

        /// <summary>
        /// gets the language selected by the user
        /// </summary>
        public CultureInfo CultureInfo 
        {
            // The "as" cast yields null when nothing is selected or the selected value is not a
            // CultureInfo.
            get { return comboBoxLanguage.SelectedValue as CultureInfo; }
        }

        /// <summary>
        /// gets a list of all selected reports
        /// </summary>
        public IPfgReportType[] SelectedReports { get { return GetSelectedList(true); } }

        /// <summary>
        /// This is a list of the report types for the top level of the document.
        /// </summary>
        public List<IReportType> SelectedReportsFirstLevel { get { return _passportReportTypes; } }

        /// <summary>
        /// This is a list of how many total pages is the report.
        /// </summary>
        public List<int> PassportPagesTotal
        {
            // Because GetSelectedList assigns new list objects, a reference taken before a later
            // selection call keeps showing the old counts.
            get { return _passportPagesTotal; }
        }

        /// <summary>
        /// This is a list of how many current page is the report.
        /// </summary>        
        public List<int> PassportPagesCurrent
        {
            // Each entry pairs with the same index in PassportPagesTotal and
            // SelectedReportsFirstLevel.
            get { return _passportPagesCurrent; }
        }
        IPfgReportId[] PassportReports { get { return _passportReports; } set { _passportReports = value; } }
        /// <summary>
        /// Stores the report types of the selected passport reports
        /// </summary>
        List<IReportType> PassportReportTypes { get { return _passportReportTypes; } set { _passportReportTypes = value; } }

        IPfgReportId[] FMReports { get { return _fmReports; } set { _fmReports = value; } }

        #endregion

        #region Instance ***************************************************************

        private System.ComponentModel.Container components;

        /// <summary>
        /// constructor
        /// </summary>
        public FormReportingJunior()
        {
            // Only creates and lays out the controls. The check boxes and the language list stay
            // empty until Initialize is called.
            InitializeComponent();
        }

        /// <summary>
        /// initialize class
        /// </summary>
        /// <param name="reporting"></param>
        public void Initialize( iPfgReporting reporting ) 
        {
            // _AvailableReports must be filled before InitReports, because ReportAvailable and
            // GetReportType read it while the boxes are built.
            _Reporting = reporting;
            _AvailableReports = _Reporting.GetAvailableReports();
            _pageCurrent = ConstPagesPassport;

            // ApplyChanges is called on the current left and right fittings before report
            // availability is worked out. A side without a fitting, or no current patient, is
            // skipped.
            ICurrentPatient currentPatient = FittingUtils.CurrentPatient;
            if (currentPatient != null)
            {
                IFittingNode fn = currentPatient.GetCurrentFitting(Side.Left);
                if (fn != null)
                    fn.ApplyChanges();
                fn = currentPatient.GetCurrentFitting(Side.Right);
                if (fn != null)
                    fn.ApplyChanges();
            }
            InitReports();
            InitLanguage();
            // Raised with null arguments so listeners get the initial state. Handlers of
            // SelectionChanged must therefore accept a null ControlEventArgs.
            OnSelectionChanged( this, null );
        }

        /// <summary>
        /// initializes language
        /// </summary>
        void InitLanguage() 
        {
            // The GUI culture name, used below to preselect the matching language.
            string curCulture = iPfgReportBuilderBase.GetCurrentCultureGui();
            ArrayList keys = new ArrayList( Languages.Instance.AllChinookLanguages.Keys);
            ArrayList data = new ArrayList( keys.Count );

            // The SortedList is keyed by display name, so the combo entries appear sorted by that
            // key rather than by culture code.
            SortedList sl = Languages.Instance.GetDisplayLanguages( (string[])keys.ToArray( typeof(string) ) );
            int startIndex = 0;
            foreach( string key in sl.Keys ) 
            {
                CultureInfo ci = sl[ key ] as CultureInfo;
                ListEntry le = new ListEntry( key, ci );
                data.Add( le );
                // Matches on the culture name. If no entry matches, startIndex stays 0 and the
                // first entry is selected.
                if ( ci.Name == curCulture ) 
                {
                    startIndex = data.Count-1;
                }
            }
            // DisplayMember and ValueMember name ListEntry properties; the CultureInfo property
            // reads the "Value" side of the selected entry.
            comboBoxLanguage.DataSource = data;
            comboBoxLanguage.DisplayMember = "Key";
            comboBoxLanguage.ValueMember = "Value";
            comboBoxLanguage.SelectedIndex = startIndex;;
            comboBoxLanguage.EndUpdate();
        }

        /// <summary>
        /// initializes all report checkboxes
        /// </summary>
        void InitReports()
        {
            // Each call below fills one MultiCheckBox and subscribes OnSelectionChanged to it. The
            // passport group also gets OnPassportChanged.
            InitReportsPassport();
            InitReportsJuniorInstructions();
            InitReportsSoundRecover();
            InitReportsCommunication();
            InitReportsCare();
        }

        /// <summary>
        /// Get multiple reports ID for Passport group 
        /// </summary>
        void InitReportsPassport()
        {       
            // The order here sets the order of the passport boxes (Information, Software,
            // Hardware). GetSelectedList records page entries in this same order.
            PassportReports = new IPfgReportId[] { 
                IPfgReportId.PassportInformation,
                IPfgReportId.PassportSoftware,
                IPfgReportId.PassportHardware
             };
            InitMultiCheckBox(multiCheckJuniorPassport, PassportReports);

            // Besides OnSelectionChanged, the passport group drives OnPassportChanged. That
            // handler ticks or unticks the instruction boxes and pairs the FM boxes with the
            // sheets.
            multiCheckJuniorPassport.CheckChanged += OnPassportChanged;
        }

        /// <summary>
        /// Get multiple reports ID for Instruction group 
        /// </summary>
        void InitReportsJuniorInstructions()
        {
            // Ten instruction ids, including the three FM ids that the passport pairing logic
            // treats separately.
            IPfgReportId[] reporstsVisibleIds = new IPfgReportId[] { 
                IPfgReportId.InstructionsHA, 
                IPfgReportId.BTEParts1, 
                IPfgReportId.BTEParts2, 
                IPfgReportId.BTEParts3, 
                IPfgReportId.InstructionsBattery1, 
                IPfgReportId.InstructionsBattery2, 
                IPfgReportId.InstructionsFM1, 
                IPfgReportId.InstructionsFM2, 
                IPfgReportId.InstructionsFM3, 
                IPfgReportId.InstructionsiCOSI
            };
            
            FMReports = new IPfgReportId[] { 
                IPfgReportId.InstructionsFM1, 
                IPfgReportId.InstructionsFM2, 
                IPfgReportId.InstructionsFM3 
            };
            
            // OnPassportChanged also calls this method when every passport sheet is unticked and
            // FM accessories exist. The box is cleared and refilled, so FM enable states return to
            // plain availability.
            InitMultiCheckBox(multiCheckJuniorInstructions, reporstsVisibleIds);
        }

        /// <summary>
        /// Get multiple reports ID for Sound Treatment group 
        /// </summary>        
        void InitReportsSoundRecover()
        {
            IPfgReportId[] reporstsVisibleIds = new IPfgReportId[] { 
                IPfgReportId.SoundRecoverTreatment, 
                IPfgReportId.SoundRecoverSetting, 
                IPfgReportId.SoundRecoverTrainingHA 
            };

            InitMultiCheckBox(multiCheckJuniorSoundRecover, reporstsVisibleIds);
        }

        /// <summary>
        /// Get multiple reports ID for Improving Communication group 
        /// </summary>
        void InitReportsCommunication()
        {
            // The development ids are split over two horizontally laid out boxes (two and three
            // ages). Their titles come from GUI strings because their names contain "Development".
            IPfgReportId[] dev1 = new IPfgReportId[] { 
                IPfgReportId.JuniorChildHearingDevelopmentFor0_12Months, 
                IPfgReportId.JuniorChildHearingDevelopmentFor12_24Months 
            };
            IPfgReportId[] dev2 = new IPfgReportId[] { 
                IPfgReportId.JuniorChildHearingDevelopmentFor24_36Months, 
                IPfgReportId.JuniorChildHearingDevelopmentFor36_48Months,
                IPfgReportId.JuniorChildHearingDevelopmentFor48_60Months
            };
            IPfgReportId[] communication = new IPfgReportId[] { 
                IPfgReportId.JuniorPlayRecordingBeads, 
                IPfgReportId.FamilyDiary, 
                IPfgReportId.JuniorPlayRecordingSound, 
                IPfgReportId.JuniorPlayRecordingSentence, 
                IPfgReportId.ElrotoNatureSounds};


            InitMultiCheckBox(multiCheckJuniorDevelopment1, dev1);
            InitMultiCheckBox(multiCheckJuniorDevelopment2, dev2);
            InitMultiCheckBox(multiCheckJuniorCommunication, communication);
            // Runs after the boxes are filled. It sets label text and positions that replace those
            // applied from resources in InitializeComponent.
            InitDevelopmentLabels();
        }

        /// <summary>
        /// Initialize all Junior development labels and position
        /// </summary>
        void InitDevelopmentLabels()
        {
            labelJuniorDevelopmentTitle.Text    = GuiStrings.GetString("Report.JuniorDevelopment.ReportTitle") + ":";
            labelJuniorDevelopmentMonths.Text   = GuiStrings.GetString("Report.JuniorDevelopment.Months");
            labelJuniorDevelopmentYears.Text    = GuiStrings.GetString("Report.JuniorDevelopment.Years");

            // Fixed pixel positions that override the designer layout. They must be changed
            // together with the development boxes' resource positions.
            labelJuniorDevelopmentTitle.Location = new System.Drawing.Point(15, 28);
            labelJuniorDevelopmentMonths.Location = new System.Drawing.Point(178, 53);
            labelJuniorDevelopmentYears.Location = new System.Drawing.Point(178, 77);
        }

        /// <summary>
        /// Gets multiple reports ID for Care group 
        /// </summary>
        void InitReportsCare()
        {
            IPfgReportId[] reporstsVisibleIds = new IPfgReportId[] { 
                IPfgReportId.CareCleaningChecksDrying, 
                IPfgReportId.CareClearTubingCleaning,
                IPfgReportId.CareClearTubingChanging,
                IPfgReportId.CareDomeReceiver
            };

            InitMultiCheckBox(multiCheckJuniorCare, reporstsVisibleIds);
        }

        /// <summary>
        /// Clears the box and adds one item per id in array order, each tagged with its id.
        /// Unavailable reports are added but disabled.
        /// </summary>
        void InitMultiCheckBox( MultiCheckBox multiCheckBox, IPfgReportId[] reports )
        {
            if (multiCheckBox.Items.Count > 0)
            {
                multiCheckBox.Items.Clear();
            }         

            bool available;

            foreach (IPfgReportId id in reports)
            {
                available = ReportAvailable(id);
                // Ids whose enum name contains "Development" take their title from the GUI string
                // "Report." plus the name. For example, JuniorChildHearingDevelopmentFor0_12Months
                // reads "Report.JuniorChildHearingDevelopmentFor0_12Months". All other ids use the
                // report builder's title.
                if (id.ToString().Contains("Development"))
                    multiCheckBox.AddItem(GuiStrings.GetString("Report." + id.ToString()), id);
                else
                    multiCheckBox.AddItem(iPfgReportBuilderBase.GetReportTitle(id), id);
                // Targets the last item, so this relies on AddItem appending at the end of Items.
                multiCheckBox.Items[multiCheckBox.Items.Count - 1].Enabled = available;
            }
            // Subscribes on every call, including each rebuild of the same box.
            multiCheckBox.CheckChanged += OnSelectionChanged;
        }

        /// <summary>
        /// determines if a report has to be enabled or may be chosen.
        /// </summary>
        /// <param name="report"></param>
        /// <returns></returns>
        bool ReportAvailable(IPfgReportId report)
        {
            // A report is available only if its id appears among the offered types. Each entry is
            // cast to IPfgReportType, so any other IReportType in the array would throw
            // InvalidCastException.
            foreach (IReportType type in _AvailableReports)
            {
                IPfgReportType pfgType = (IPfgReportType)type;
                if (report == pfgType.ReportId)
                {
                    // FormulaSummary also requires the current patient's target formula on the
                    // current fitting's side to equal the DSLMPO80i name; otherwise it is reported
                    // unavailable.
                    if (report == IPfgReportId.FormulaSummary)
                    {
                        ICurrentPatient patient = ReportBuilderTools.CurrentPatient;
                        IFittingNode fitting = ReportBuilderTools.GetFitting();
                        if (patient.GetTargetFormula(fitting.Side) == FormulaID.DSLMPO80i.ToString())
                            return true;
                        else
                            return false;
                    }
                    else
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first offered type with this id, or null. Callers add that null to their
        /// lists as is, so the selected array can contain null entries.
        /// </summary>
        IPfgReportType GetReportType(IPfgReportId report)
        {
            foreach (IReportType type in _AvailableReports)
            {
                IPfgReportType pfgType = (IPfgReportType)type;
                if (report == pfgType.ReportId)
                {                   
                    return pfgType;
                }
            }
            return null;
        }

        /// <summary>
        /// Each element of items is cast to IPfgReportId. The arrays passed in are CheckedItems,
        /// which hold the ticked items' ids, and the output keeps their order.
        /// </summary>
        ArrayList GetReportTypes(System.Array items)
        {
            ArrayList list = new ArrayList();
            foreach (IPfgReportId id in items)
            {
                list.Add(GetReportType(id));
            }
            return list;
        }

        /// <summary>
        /// Same as GetReportTypes, but each FM instruction is kept only under its own passport
        /// sheet: FM1 under Information, FM2 under Software, FM3 under Hardware. Example: with
        /// Information ticked and HA, FM1 and FM2 ticked, the call for the Information box returns
        /// HA and FM1 only.
        /// </summary>
        ArrayList GetReportTypesInstruction(System.Array items, CheckBox cb)
        {
            ArrayList list = new ArrayList();
            foreach (IPfgReportId id in items)
            {
                if (id == IPfgReportId.InstructionsFM2 && ((IPfgReportId)cb.Tag == IPfgReportId.PassportHardware || (IPfgReportId)cb.Tag == IPfgReportId.PassportInformation))
                { }
                else if (id == IPfgReportId.InstructionsFM3 && ((IPfgReportId)cb.Tag == IPfgReportId.PassportSoftware || (IPfgReportId)cb.Tag == IPfgReportId.PassportInformation))
                { }
                else if (id == IPfgReportId.InstructionsFM1 && ((IPfgReportId)cb.Tag == IPfgReportId.PassportSoftware || (IPfgReportId)cb.Tag == IPfgReportId.PassportHardware))
                { }
                else
                    list.Add(GetReportType(id));
            }
            return list;
        }

        /// <summary>
        /// Sets ShowComment on the instance held in _AvailableReports itself. The flag therefore
        /// stays on that object and is seen by later lookups through the other overload.
        /// </summary>
        IPfgReportType GetReportType(IPfgReportId report, bool showFittingComment)
        {
            foreach (IReportType type in _AvailableReports)
            {
                IPfgReportType pfgType = (IPfgReportType)type;
                if (report == pfgType.ReportId)
                {
                    pfgType.ShowComment = showFittingComment;
                    return pfgType;
                }
            }
            return null;
        }        

        /// <summary>
        /// display the printer setup dialog
        /// </summary>
        public void DisplayPrintSetup() 
        {
            // Delegates to the reporting service given to Initialize.
            _Reporting.PrintSetup();
        }

        /// <summary>
        /// returns a list of selected reports
        /// </summary>
        /// <param name="hasPageNumbers">do reports have page numbers or not</param>
        /// <returns></returns>
        IPfgReportType[] GetSelectedList( bool hasPageNumbers ) 
        {
            // The page lists are replaced, not cleared, before the passport branch runs. A call
            // that records no pages leaves all three empty.
            ArrayList list = new ArrayList();
            int pageCurrent = 0;
            int pageTotal = 0;            
            // Clear Page count and Reset the SecondlevelList
            _passportPagesTotal = new List<int>();
            _passportPagesCurrent = new List<int>();
            _passportReportTypes = new List<IReportType>();

            // Select Two-level when Passport is selected, otherwise use one-level select
            if (multiCheckJuniorPassport.Items.Count > 0 && multiCheckJuniorPassport.CheckedItems.Length > 0)
            {
                // True when two or more passport sheets are ticked. Instructions are then filtered
                // per sheet and the page total is adjusted for FM sheets.
                bool doubleList = false;
				//Instruction for use Elroto hearing aids uses two different templates; If only the information sheet hardware/accessories has been selected, the BTE list template must be used
				if (multiCheckJuniorPassport.CheckedItems.Length >= 2) 
					doubleList = true;

                for (int i = 0; i < multiCheckJuniorPassport.Items.Count; i++)
                {
					// Items hold CheckBox controls whose Tag is the report id. The loop follows
					// Items order, so the output is each sheet followed by its instructions.
					var checkBox = multiCheckJuniorPassport.Items[i] as CheckBox;
					if( checkBox.Checked )
                    {
                        // Instructions are added once per ticked sheet. With Information and
                        // Software ticked and HA ticked, HA appears twice in the result.
                        list.Add(GetReportType((IPfgReportId)multiCheckJuniorPassport.Items[i].Tag));
                        if( doubleList )
                        { 
                            list.AddRange(GetReportTypesInstruction(multiCheckJuniorInstructions.CheckedItems, checkBox));
                        }
                        else
                        { 
                            // With a single sheet ticked, every ticked instruction follows it,
                            // including all ticked FM ones.
                            list.AddRange(GetReportTypes(multiCheckJuniorInstructions.CheckedItems));
                        }
                    }
                }
                // Get the selected page number in passport section
                if (hasPageNumbers)
                {
                    // Get Passport pages by hearing instrument type
                    pageCurrent = GetNumberPassportPagesByHIType();
                    // One page per ticked instruction is added to the passport pages. Example: BTE
                    // (3) with HA, FM1 and FM2 ticked gives 6.
                    pageTotal = pageCurrent + multiCheckJuniorInstructions.CheckedItems.Length;
                    if (doubleList)
                    {
                        // With two or more sheets, the ticked FM pages count as one. Continuing
                        // the example, 6 - (2 - 1) = 5. With no FM instruction ticked, 0 - 1 is
                        // subtracted, which raises the total by one.
                        pageTotal -= GetNumberOfSelectedFMReports() - 1;
                    }

                    bool isInformationReport = IsReportSelected(multiCheckJuniorPassport, IPfgReportId.PassportInformation);
                    bool isHardwareReport = IsReportSelected(multiCheckJuniorPassport, IPfgReportId.PassportHardware);
                    bool isSoftwareReport = IsReportSelected(multiCheckJuniorPassport, IPfgReportId.PassportSoftware);

                    bool isSoftwareFM = IsReportSelected(multiCheckJuniorInstructions, IPfgReportId.InstructionsFM2);
                    bool isHardwareFM = IsReportSelected(multiCheckJuniorInstructions, IPfgReportId.InstructionsFM3);
                    bool isInformationFM = IsReportSelected(multiCheckJuniorInstructions, IPfgReportId.InstructionsFM1);

                    // The start page can not be less than 1 page
                    if (pageCurrent > 0 && pageTotal > 0 && pageCurrent < pageTotal)
                    {
                        if (isInformationReport)
                        {
                            // The decrement applies to this sheet only. Example: total 7
                            // with FM1 unchecked makes Information 6, and a following Software
                            // sheet starts from 7.
                            int sheetTotal = pageTotal;
                            if (doubleList && !isInformationFM)
                                sheetTotal--;
                            _passportReportTypes.Add(GetReportType(IPfgReportId.PassportInformation));
                            _passportPagesCurrent.Add(pageCurrent);
                            _passportPagesTotal.Add(sheetTotal);
                        }
                        if (isSoftwareReport)
                        {
                            // Same rule as for Information, with FM2 as the Software sheet's FM
                            // instruction.
                            int sheetTotal = pageTotal;
                            if (doubleList && !isSoftwareFM)
                                sheetTotal--;
                            _passportReportTypes.Add(GetReportType(IPfgReportId.PassportSoftware));
                            _passportPagesCurrent.Add(pageCurrent);
                            _passportPagesTotal.Add(sheetTotal);
                        }
                        if (isHardwareReport)
                        {
                            // Same rule, with FM3 as the Hardware sheet's FM instruction.
                            int sheetTotal = pageTotal;
                            if (doubleList && !isHardwareFM)
                                sheetTotal--;
                            _passportReportTypes.Add(GetReportType(IPfgReportId.PassportHardware));
                            _passportPagesCurrent.Add(pageCurrent);
                            _passportPagesTotal.Add(sheetTotal);
                        }
                    }
                }
            }
            else
            {
                // No passport sheet is ticked, so instructions are added once, without filtering
                // or page entries.
                list.AddRange(GetReportTypes(multiCheckJuniorPassport.CheckedItems));
                list.AddRange(GetReportTypes(multiCheckJuniorInstructions.CheckedItems));     
            }
            
            // The remaining groups are appended in fixed order after the passport and instruction
            // block, each in its box's item order.
            list.AddRange(GetReportTypes(multiCheckJuniorSoundRecover.CheckedItems));
            list.AddRange(GetReportTypes(multiCheckJuniorDevelopment1.CheckedItems));
            list.AddRange(GetReportTypes(multiCheckJuniorDevelopment2.CheckedItems));
            list.AddRange(GetReportTypes(multiCheckJuniorCommunication.CheckedItems));
            list.AddRange(GetReportTypes(multiCheckJuniorCare.CheckedItems));
            // The typed array may contain null entries for ids that GetReportType did not find.
            return (IPfgReportType[])list.ToArray(typeof(IPfgReportType));
        }

        /// <summary>
		/// Get the Passport pages in the current fitting
		/// </summary>
		internal int GetNumberPassportPagesByHIType()
		{
            // Binaural fittings use the BTE page count if either side is BTE. Monaural fittings
            // check only the selected side. Every other case returns the two-page count.
            if (FittingUtils.CurrentFitting.IsBinaural)
            {
                if ((FittingUtils.GetCurrentStyle(Side.Left) == Style.BTE) || (FittingUtils.GetCurrentStyle(Side.Right) == Style.BTE))
                    return ConstPagesPassport;
            }
            else if (FittingUtils.GetCurrentStyle(FittingUtils.SelectedSide) == Style.BTE)
            {
                return ConstPagesPassport;
            }
            return ConstPagesPassportNotBTE;
		}

        internal bool IsAnythingSelected
        {
            // This calls GetSelectedList without page numbers, which replaces the page lists with
            // empty ones. Read the page lists after SelectedReports, not after this property.
            get { return (GetSelectedList(false).Length > 0); }
        }

        bool IsReportSelected(MultiCheckBox checkbox, IPfgReportId reportId)
        {
            // Returns early when nothing in the box is ticked; otherwise it scans Items for a
            // ticked box tagged with reportId.
            if (checkbox.CheckedItems.Length == 0)
            {
                return false;
            }           
           
            foreach (CheckBox cb in checkbox.Items)
            {
               if ((IPfgReportId)cb.Tag == reportId && cb.Checked)
                   return true;
            }
            return false;
        }

        int GetNumberOfSelectedFMReports()
        {
            // Counts the ticked FM1, FM2 and FM3 boxes, giving 0 to 3. GetSelectedList uses the
            // count to fold FM pages into one when several sheets are ticked.
            int num = 0;
            if (multiCheckJuniorInstructions.CheckedItems.Length == 0)
                return num;
            foreach (CheckBox checkBox in multiCheckJuniorInstructions.Items)
            {
                if ((IPfgReportId)checkBox.Tag == IPfgReportId.InstructionsFM2 && checkBox.Checked)
                    num++;
                if ((IPfgReportId)checkBox.Tag == IPfgReportId.InstructionsFM1 && checkBox.Checked)
                    num++;
                if ((IPfgReportId)checkBox.Tag == IPfgReportId.InstructionsFM3 && checkBox.Checked)
                    num++;
            }
            return num;
        }

        #endregion

        #region Events ***************************************************************

        // notification of selections done in forms
        internal event EventHandler SelectionChanged;

        /// <summary>
        /// Forwards the box's sender and arguments unchanged. Initialize also calls it directly
        /// with null arguments.
        /// </summary>
        internal void OnSelectionChanged( object sender, ControlEventArgs e ) 
        {
            if ( SelectionChanged != null ) 
            {
                SelectionChanged( sender, e );
            }
        }
        
        /// <summary>
        /// This event handler assures that we get the checked state of the first level checkbox
        /// and pass the result to the second level: if the first level is checked, the items in
        /// the second level are checked, otherwise they are unchecked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnPassportChanged(object sender, ControlEventArgs e)
        {
            // check becomes true when any passport sheet is ticked. The loop below then ticks
            // every enabled non-FM instruction, or unticks them all when no sheet is ticked.
            bool check = false;
            if (multiCheckJuniorPassport.CheckedItems.Length > 0)
            {
                check = true;
                if (ReportBuilderTools.HasFMAccessories())
                {
                    // e.Control.Tag is the id of the passport box that changed, so this handler
                    // needs real event arguments, not null.
                    UpdateFMSystemReports((IPfgReportId)e.Control.Tag);
                }
            }
            else if ((multiCheckJuniorPassport.CheckedItems.Length == 0) && (ReportBuilderTools.HasFMAccessories()))
            {
                // Rebuilding restores the FM boxes to unticked with plain availability. The
                // rebuilt box's OnSelectionChanged subscription is added again by
                // InitMultiCheckBox.
                InitReportsJuniorInstructions();
            }
            for (int i = 0; i < multiCheckJuniorInstructions.Items.Count; i++)
            {
                var checkBox = multiCheckJuniorInstructions.Items[i] as CheckBox;
                // FM boxes are left to UpdateFMSystemReports, and disabled boxes are never ticked
                // or unticked here.
                if ((IPfgReportId)checkBox.Tag != IPfgReportId.InstructionsFM1
                    && (IPfgReportId)checkBox.Tag != IPfgReportId.InstructionsFM2
                    && (IPfgReportId)checkBox.Tag != IPfgReportId.InstructionsFM3
                    && checkBox.Enabled)
                {
                    checkBox.Checked = check;
                }
            }
        }

        /// <summary>
        /// Finds the three passport boxes by tag, then makes each FM instruction follow its paired
        /// sheet: FM3 follows Hardware, FM2 follows Software, FM1 follows Information. An FM box
        /// whose paired passport box is not present is left untouched.
        /// </summary>
        private void UpdateFMSystemReports(IPfgReportId reportId)
        {
            CheckBox passPortInformation = null;
            CheckBox passPortSoftware = null;
            CheckBox passPortHardware = null;

            for (int i = 0; i < multiCheckJuniorPassport.Items.Count; i++)
            {
                CheckBox checkBox = multiCheckJuniorPassport.Items[i] as CheckBox;
                IPfgReportId item = (IPfgReportId)checkBox.Tag;
                switch (item)
                {
                    case IPfgReportId.PassportInformation:
                        passPortInformation = checkBox;
                        break;
                    case IPfgReportId.PassportSoftware:
                        passPortSoftware = checkBox;
                        break;
                    case IPfgReportId.PassportHardware:
                        passPortHardware = checkBox;
                        break;
                    default:
                        break;
                }
            }
            for (int i = 0; i < multiCheckJuniorInstructions.Items.Count; i++)
            {
                CheckBox checkBox = multiCheckJuniorInstructions.Items[i] as CheckBox;
                switch ((IPfgReportId)checkBox.Tag)
                {
                    case IPfgReportId.InstructionsFM3:
                        if (passPortHardware != null)
                        {
                            if (reportId != IPfgReportId.PassportSoftware || reportId != IPfgReportId.PassportInformation
                                || !passPortHardware.Checked || !checkBox.Enabled || checkBox.Checked)
                            {
                                // Whenever the Hardware box exists, FM3's Enabled and Checked are
                                // both set to the Hardware box's Checked state, so unticking
                                // Hardware also unticks FM3 and disables it.
                                checkBox.Enabled = passPortHardware.Checked;
                                checkBox.Checked = passPortHardware.Checked;
                            }
                        }
                        break;
                    case IPfgReportId.InstructionsFM2:
                        if (passPortSoftware != null)
                        {
                            if (reportId != IPfgReportId.PassportInformation || reportId != IPfgReportId.PassportHardware
                                || !passPortSoftware.Checked || !checkBox.Enabled || checkBox.Checked)
                            {
                                // Likewise, FM2 mirrors the Software box's Checked state in both
                                // Enabled and Checked.
                                checkBox.Enabled = passPortSoftware.Checked;
                                checkBox.Checked = passPortSoftware.Checked;
                            }
                        }
                        break;
                    case IPfgReportId.InstructionsFM1:
                        if (passPortInformation != null)
                        {
                            if (reportId != IPfgReportId.PassportSoftware || reportId != IPfgReportId.PassportHardware
                                || !passPortInformation.Checked || !checkBox.Enabled || checkBox.Checked)
                            {
                                // Likewise, FM1 mirrors the Information box's Checked state in
                                // both Enabled and Checked.
                                checkBox.Enabled = passPortInformation.Checked;
                                checkBox.Checked = passPortInformation.Checked;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }            
        }

        #endregion ***************************************************************

        #region Windows Forms Designer Generated Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) 
        {
            // The components container is disposed only on explicit disposal. The base call then
            // disposes the child controls.
            if( disposing ) 
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates the controls and applies sizes, positions and texts from the control's resources
        /// between SuspendLayout and ResumeLayout. InitDevelopmentLabels later overrides the
        /// development label texts and positions set here.
        /// </summary>
        void InitializeComponent() 
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormReportingJunior ) );
            this.groupBoxJuniorCommunication = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.labelJuniorDevelopmentYears = new DevExpress.XtraEditors.LabelControl();
            this.labelJuniorDevelopmentMonths = new DevExpress.XtraEditors.LabelControl();
            this.labelJuniorDevelopmentTitle = new DevExpress.XtraEditors.LabelControl();
            this.multiCheckJuniorDevelopment2 = new ZalleRo.AppPlatform.Gui.MultiCheckBox();
            this.multiCheckJuniorDevelopment1 = new ZalleRo.AppPlatform.Gui.MultiCheckBox();
            this.multiCheckJuniorCommunication = new ZalleRo.AppPlatform.Gui.MultiCheckBox();
            this.groupBoxJuniorPassport = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.multiCheckJuniorInstructions = new ZalleRo.AppPlatform.Gui.MultiCheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.multiCheckJuniorPassport = new ZalleRo.AppPlatform.Gui.MultiCheckBox();
            this.groupBoxJuniorSoundRecover = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.multiCheckJuniorSoundRecover = new ZalleRo.AppPlatform.Gui.MultiCheckBox();
            this.multiCheckiCOSI = new ZalleRo.AppPlatform.Gui.MultiCheckBox();
            this.ReportLanguagePanel = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.comboBoxLanguage = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.groupBoxJuniorCare = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.multiCheckJuniorCare = new ZalleRo.AppPlatform.Gui.MultiCheckBox();
            this.groupBoxJuniorCommunication.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.groupBoxJuniorPassport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBoxJuniorSoundRecover.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ReportLanguagePanel)).BeginInit();
            this.ReportLanguagePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxLanguage)).BeginInit();
            this.groupBoxJuniorCare.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxJuniorCommunication
            // 
            this.groupBoxJuniorCommunication.BorderSize = 1;
            this.groupBoxJuniorCommunication.Controls.Add(this.pictureBox2);
            this.groupBoxJuniorCommunication.Controls.Add(this.labelJuniorDevelopmentYears);
            this.groupBoxJuniorCommunication.Controls.Add(this.labelJuniorDevelopmentMonths);
            this.groupBoxJuniorCommunication.Controls.Add(this.labelJuniorDevelopmentTitle);
            this.groupBoxJuniorCommunication.Controls.Add(this.multiCheckJuniorDevelopment2);
            this.groupBoxJuniorCommunication.Controls.Add(this.multiCheckJuniorDevelopment1);
            this.groupBoxJuniorCommunication.Controls.Add(this.multiCheckJuniorCommunication);
            resources.ApplyResources(this.groupBoxJuniorCommunication, "groupBoxJuniorCommunication");
            this.groupBoxJuniorCommunication.Name = "groupBoxJuniorCommunication";
            this.groupBoxJuniorCommunication.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // labelJuniorDevelopmentYears
            // 
            resources.ApplyResources(this.labelJuniorDevelopmentYears, "labelJuniorDevelopmentYears");
            this.labelJuniorDevelopmentYears.Name = "labelJuniorDevelopmentYears";
            // 
            // labelJuniorDevelopmentMonths
            // 
            resources.ApplyResources(this.labelJuniorDevelopmentMonths, "labelJuniorDevelopmentMonths");
            this.labelJuniorDevelopmentMonths.Name = "labelJuniorDevelopmentMonths";
            // 
            // labelJuniorDevelopmentTitle
            // 
            resources.ApplyResources(this.labelJuniorDevelopmentTitle, "labelJuniorDevelopmentTitle");
            this.labelJuniorDevelopmentTitle.Name = "labelJuniorDevelopmentTitle";
            // 
            // multiCheckJuniorDevelopment2
            // 
            this.multiCheckJuniorDevelopment2.ItemGap = 1;
            this.multiCheckJuniorDevelopment2.ItemHeight = 16;
            resources.ApplyResources(this.multiCheckJuniorDevelopment2, "multiCheckJuniorDevelopment2");
            this.multiCheckJuniorDevelopment2.Name = "multiCheckJuniorDevelopment2";
            this.multiCheckJuniorDevelopment2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // multiCheckJuniorDevelopment1
            // 
            this.multiCheckJuniorDevelopment1.ItemGap = 1;
            this.multiCheckJuniorDevelopment1.ItemHeight = 16;
            resources.ApplyResources(this.multiCheckJuniorDevelopment1, "multiCheckJuniorDevelopment1");
            this.multiCheckJuniorDevelopment1.Name = "multiCheckJuniorDevelopment1";
            this.multiCheckJuniorDevelopment1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // multiCheckJuniorCommunication
            // 
            this.multiCheckJuniorCommunication.ItemGap = 3;
            this.multiCheckJuniorCommunication.ItemHeight = 25;
            resources.ApplyResources(this.multiCheckJuniorCommunication, "multiCheckJuniorCommunication");
            this.multiCheckJuniorCommunication.Name = "multiCheckJuniorCommunication";
            // 
            // groupBoxJuniorPassport
            // 
            this.groupBoxJuniorPassport.BorderSize = 1;
            this.groupBoxJuniorPassport.Controls.Add(this.multiCheckJuniorInstructions);
            this.groupBoxJuniorPassport.Controls.Add(this.pictureBox1);
            this.groupBoxJuniorPassport.Controls.Add(this.multiCheckJuniorPassport);
            resources.ApplyResources(this.groupBoxJuniorPassport, "groupBoxJuniorPassport");
            this.groupBoxJuniorPassport.Name = "groupBoxJuniorPassport";
            this.groupBoxJuniorPassport.TabStop = false;
            // 
            // multiCheckJuniorInstructions
            // 
            this.multiCheckJuniorInstructions.ItemGap = 5;
            this.multiCheckJuniorInstructions.ItemHeight = 25;
            resources.ApplyResources(this.multiCheckJuniorInstructions, "multiCheckJuniorInstructions");
            this.multiCheckJuniorInstructions.Name = "multiCheckJuniorInstructions";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // multiCheckJuniorPassport
            // 
            this.multiCheckJuniorPassport.ItemGap = 5;
            this.multiCheckJuniorPassport.ItemHeight = 25;
            resources.ApplyResources(this.multiCheckJuniorPassport, "multiCheckJuniorPassport");
            this.multiCheckJuniorPassport.Name = "multiCheckJuniorPassport";
            // 
            // groupBoxJuniorSoundRecover
            // 
            this.groupBoxJuniorSoundRecover.BorderSize = 1;
            this.groupBoxJuniorSoundRecover.Controls.Add(this.multiCheckJuniorSoundRecover);
            this.groupBoxJuniorSoundRecover.Controls.Add(this.multiCheckiCOSI);
            resources.ApplyResources(this.groupBoxJuniorSoundRecover, "groupBoxJuniorSoundRecover");
            this.groupBoxJuniorSoundRecover.Name = "groupBoxJuniorSoundRecover";
            this.groupBoxJuniorSoundRecover.TabStop = false;
            // 
            // multiCheckJuniorSoundRecover
            // 
            this.multiCheckJuniorSoundRecover.ItemGap = 5;
            this.multiCheckJuniorSoundRecover.ItemHeight = 25;
            resources.ApplyResources(this.multiCheckJuniorSoundRecover, "multiCheckJuniorSoundRecover");
            this.multiCheckJuniorSoundRecover.Name = "multiCheckJuniorSoundRecover";
            // 
            // multiCheckiCOSI
            // 
            this.multiCheckiCOSI.ItemGap = 5;
            this.multiCheckiCOSI.ItemHeight = 20;
            resources.ApplyResources(this.multiCheckiCOSI, "multiCheckiCOSI");
            this.multiCheckiCOSI.Name = "multiCheckiCOSI";
            // 
            // ReportLanguagePanel
            // 
            this.ReportLanguagePanel.BorderVisibility = ZalleRo.AppPlatform.Gui.BorderVisibility.Bottom;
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
            // groupBoxJuniorCare
            // 
            this.groupBoxJuniorCare.BorderSize = 1;
            this.groupBoxJuniorCare.Controls.Add(this.multiCheckJuniorCare);
            resources.ApplyResources(this.groupBoxJuniorCare, "groupBoxJuniorCare");
            this.groupBoxJuniorCare.Name = "groupBoxJuniorCare";
            this.groupBoxJuniorCare.TabStop = false;
            // 
            // multiCheckJuniorCare
            // 
            this.multiCheckJuniorCare.ItemGap = 5;
            this.multiCheckJuniorCare.ItemHeight = 25;
            resources.ApplyResources(this.multiCheckJuniorCare, "multiCheckJuniorCare");
            this.multiCheckJuniorCare.Name = "multiCheckJuniorCare";
            // 
            // FormReportingJunior
            // 
            this.Controls.Add(this.groupBoxJuniorCare);
            this.Controls.Add(this.groupBoxJuniorCommunication);
            this.Controls.Add(this.groupBoxJuniorPassport);
            this.Controls.Add(this.groupBoxJuniorSoundRecover);
            this.Controls.Add(this.ReportLanguagePanel);
            resources.ApplyResources(this, "$this");
            this.Name = "FormReportingJunior";

            this.groupBoxJuniorCommunication.ResumeLayout(false);
            this.groupBoxJuniorCommunication.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.groupBoxJuniorPassport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBoxJuniorSoundRecover.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ReportLanguagePanel)).EndInit();
            this.ReportLanguagePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxLanguage)).EndInit();
            this.groupBoxJuniorCare.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Child controls created in InitializeComponent. The MultiCheckBox items are added later
        /// by Initialize.
        /// </summary>
        private ZalleRo.AppPlatform.Gui.CaptionPanel ReportLanguagePanel;
        private ZalleRo.AppPlatform.Gui.ComboBox comboBoxLanguage;
        private System.Windows.Forms.Label labelLanguage;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxJuniorSoundRecover;
        private ZalleRo.AppPlatform.Gui.MultiCheckBox multiCheckJuniorSoundRecover;
        private ZalleRo.AppPlatform.Gui.MultiCheckBox multiCheckiCOSI;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxJuniorPassport;
        private ZalleRo.AppPlatform.Gui.MultiCheckBox multiCheckJuniorInstructions;
        private System.Windows.Forms.PictureBox pictureBox1;
        private ZalleRo.AppPlatform.Gui.MultiCheckBox multiCheckJuniorPassport;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxJuniorCommunication;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxJuniorCare;
        private ZalleRo.AppPlatform.Gui.MultiCheckBox multiCheckJuniorCare;
        /// <summary>
        /// Text and location for these labels are set in InitDevelopmentLabels after the resources
        /// are applied.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelJuniorDevelopmentYears;
        private DevExpress.XtraEditors.LabelControl labelJuniorDevelopmentMonths;
        private DevExpress.XtraEditors.LabelControl labelJuniorDevelopmentTitle;
        private ZalleRo.AppPlatform.Gui.MultiCheckBox multiCheckJuniorDevelopment2;
        private ZalleRo.AppPlatform.Gui.MultiCheckBox multiCheckJuniorDevelopment1;
        private ZalleRo.AppPlatform.Gui.MultiCheckBox multiCheckJuniorCommunication;
        private System.Windows.Forms.PictureBox pictureBox2;
        #endregion
    }
}
