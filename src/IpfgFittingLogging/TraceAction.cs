using System;
using System.Collections;
using System.Collections.Generic;

using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
    /// <summary>
    /// This list contains all traces (user actions) that are sent to the
    /// logging server.
    /// </summary>
    public class TraceAction : CommandKey
    {
        /// <summary>
        /// Each trace is identified only by the string key passed to the base CommandKey, so two
        /// fields with the same string count as the same trace.
        /// </summary>
        public TraceAction(string s) : base(s) { }
        /// <summary>
        /// Lets a trace be declared or passed as a plain string literal; every conversion creates a
        /// new instance.
        /// </summary>
        public static implicit operator TraceAction(string strKey) { return new TraceAction(strKey); }

        /// <summary>
        /// These fields are static but not readonly, so reassigning one changes the key for every
        /// later user of it.
        /// </summary>
        public static TraceAction ElrotoHomePage = "ElrotoHomePage";

        // Trace for Export to Noah feature
        public static TraceAction ExportClient = "ExportClient";

        // Traces for Adjustment Expert
        public static TraceAction GraphChanged = "GraphChanged";                    // User modified curve in adjustment expert
        public static TraceAction MFTChanged = "MFTChanged";                        // User changed LF centering or Modiried PTA in the adjustment expert 
        /// <summary>
        /// The field name and the sent key differ here: the server receives "AFTChanged", not
        /// "AFTMChanged".
        /// </summary>
        public static TraceAction AFTMChanged = "AFTChanged";                       // User changed a Multi Frequency Adjustment in adjustment expert
        public static TraceAction STTChanged = "STTChanged";                        // User changed a Single target Adjustment
        public static TraceAction COSIChanged = "COSIChanged";                      // User changed a COSI Adjustment
        public static TraceAction MacroModifierChanged = "MacroModifierChanged";    // User changed a macro modifier
        /// <summary>
        /// Sent once before the first macro modifier change so the server has a baseline to compare
        /// later MacroModifierChanged traces against.
        /// </summary>
        public static TraceAction InitialMacroModifierValues = "InitialMacroModifierValues";// Log initial values before first change of a macro modifier

        // Trace for Strategy Tab
        public static TraceAction ProgramStructureChanged = "ProgramStructureChanged";           // User changes programStructure
        public static TraceAction ApplyProgramStructure = "ApplyProgramStructure";               // Button Program configuration has been pressed   
        public static TraceAction OptimizeProgramsForRemoteControl = "OptimizeProgramsForRemoteControl";   // Button Optimize for Remote Control has been pressed
        public static TraceAction FittingStrategyChanged = "FittingStrategyChanged";             // User changed the fitting queue strategy
        public static TraceAction ProgramOptionChanged = "ProgramOptionChanged";                 // Logged when Option in the program section changed

        /// <summary>
        /// The key strings below are what reaches the server, so renaming one breaks matching with
        /// traces already logged.
        /// </summary>
        public static TraceAction SaveMeasurementSettings = "SaveMeasurementSettings";    //Program specific measurement settings saved (for Genie2 only, incase of other devices the programs are represented as separated instruments in the fitting file)
        public static TraceAction FittingStrategy = "FittingStrategy";  // Spoken fitting queue

        // Traces for Fitting Mode
        public static TraceAction FittingModeChanged = "FittingModeChanged"; // User changed the mode (Automatic <-> Expert)

        // Traces for Main
        public static TraceAction SelectedPageChanged = "SelectedPageChanged"; // User changes the tab page (Strategy, Adjustment)

        // traces for user preferences default tool applications
        public static TraceAction ApplyUserPreference = "ApplyUserPreference";
        public static TraceAction UnapplyUserPreference = "UnapplyUserPreference";

        // trace for data logging
        public static TraceAction DataLoggingAlertChanged = "DataLoggingAlertChanged";
        public static TraceAction DataLoggingAlertGoTo = "DataLoggingAlertGoTo";

        // accessory selection
        public static TraceAction AccessorySelectionChanged = "AccessorySelectionChanged";

        // hearing instr filter tag changed
        public static TraceAction HiSelectionFilterChanged = "HiSelectionFilterChanged";

        // general enter leave instr Form
        public static TraceAction FormEnter = "FormEnter";
        public static TraceAction FormLeave = "FormLeave";

        // general instrument actions
        public static TraceAction DataLogging = "DataLogging";
        public static TraceAction FinalSave = "FinalSave";
        public static TraceAction InstrumentSelection = "InstrumentSelection"; // user changes the instrument selection
        public static TraceAction InsituAudiometry = "InsituAudiometry";

        // prescription
        public static TraceAction FittingFormula = "FittingFormula"; // user changes the fitting formula  
        public static TraceAction RECD = "RECD";                     // user changes to use own RECD
        public static TraceAction OEG = "OEG";                       // user changes to use OEG

        // general tool trace
        public static TraceAction AutopilotPreferences = "AutopilotPreferences";
        public static TraceAction HIOptions = "HIOptions";
        public static TraceAction HistoryManager = "HistoryManager";
        public static TraceAction FeedbackManager = "FeedbackManager";

        public static TraceAction Audiogram = "Audiogram";

        // generic traces used when saving the initial editor state on ChangedEvent
        public static TraceAction InitialFittingFormula = "InitialFittingFormula";
        /// <summary>
        /// Logged only when a form is closed with OK, not on cancel.
        /// </summary>
        public static TraceAction FormResult = "FormResult";// Log when form is closed with OK
        public static TraceAction InitialAcousticalParameters = "InitialAcousticalParameters";
        public static TraceAction AcousticalParametersChanged = "AcousticalParametersChanged";

        // Trace when iPfg is closed
        public static TraceAction ApplicationClose = "ApplicationClose";
    }


    #region ######################### Helper Types #########################
    /// <summary>
    /// provides another extensions slot for TraceAction values
    /// </summary>
    [Obsolete("Don't use for new traces, only there to keep traces done before iPFG 2.1 unchanged")]
    public class TraceParam
    {
        /// <summary>
        /// Throws if values is null, because ToArray is called before the other constructor runs.
        /// </summary>
        public TraceParam(string key, List<string> values) : this(key, values.ToArray())
        {
        }
        List<string> _values = new List<string>();
        string _key;
        public TraceParam(string key, params string[] values)
        {
            _key = key;

            // Values are copied into a list owned by this object, so later changes to the caller's
            // array don't affect it.
            foreach (string value in values)
            {
                _values.Add(value);
            }
        }
        public List<string> Values { get { return _values; } }
        public string Key { get { return _key; } }
    }


    /// <summary>
    /// if you only have one param its simpler to use a dictionary directly
    /// </summary>
    public class TraceParamDictionary : Dictionary<string, object>
    {
        public TraceParamDictionary() : base()
        {
        }
        public TraceParamDictionary(IDictionary<string, object> traceDict) : base(traceDict)
        {
        }

        /// <summary>
        /// Any object that is not a TraceParamDictionary, including null, compares unequal.
        /// </summary>
        public override bool Equals(object other)
        {
            return Equals(other as TraceParamDictionary);
        }
        /// <summary>
        /// The hash comes from the base reference, so two dictionaries that are Equal can still
        /// hash differently; don't use them as keys in hashed collections.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public bool Equals(TraceParamDictionary other)
        {
            if ((object)other == null)
            {
                return false;
            }
            if (Count != other.Count)
            {
                return false;
            }
            foreach (string key in Keys)
            {
                // Values are compared by their ToString text, so 1 and "1" count as equal, and a
                // null value throws.
                if (!other.ContainsKey(key) || !(this[key].ToString().Equals(other[key].ToString())))
                {
                    return false;
                }
            }
            return true;
        }
    }
    #endregion


}
