/*
 * Defines the abstract wizard step and its helper types. Each step has its own key, a group key
 * and, optionally, a form type. Subclasses supply the neighbouring step keys and the checks for
 * moving forward or back. Display text is not stored on the step: it is looked up in GuiStrings
 * under the enum member name of the key, so the resources need matching "Wizard.<name>.Label" and
 * "Wizard.<name>.Instructions" entries. Tool entries live in a typed collection that is created on
 * first use. Three events let listeners react to changed tool entries, instructions or navigation
 * flow, and FittingStepTable finds steps by key.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Summary description for FittingStep.
    /// </summary>
    public abstract class FittingStep
    {
        /// <summary>
        /// Key of the step that follows this one, as each subclass defines it.
        /// </summary>
        public abstract FittingStepKey NextStep { get; }

        public abstract FittingStepKey PrevStep { get; }

        /// <summary>
        /// Returns whether moving on is allowed. ErrorMsg always returns false, so a failing check
        /// can return its result directly.
        /// </summary>
        public abstract bool CheckNextStep();

        public abstract bool CheckPrevStep();

        // ----------------------------------------------------------- Constructors


        private FittingStepKey _key = FittingStepKey.Undefined;
        /// <summary>
        /// Set only by the constructors and read through Group.
        /// </summary>
        private FittingStepKey _group = FittingStepKey.Undefined;
        /// <summary>
        /// Stays null until ToolEntries is first read, so code inside the class should go through
        /// the getter, not this field.
        /// </summary>
        private ToolEntryCollection _toolEntries;
        private string _subTitle = "";

        /// <summary>
        /// Stays null when the two-argument constructor is used, unless a subclass overrides Form.
        /// </summary>
        private Type _form;

        public FittingStep(FittingStepKey key, FittingStepKey group, Type form) {
            _key = key;
            _group = group;
            _form = form;
        }

        public FittingStep(FittingStepKey key, FittingStepKey group) {
            _key = key;
            _group = group;
        }

        /// <summary>
        /// Initialize, Initialized and Terminate are empty hooks here; subclasses override the ones
        /// they need.
        /// </summary>
        public virtual void Initialize() {
        }

        /// <summary>
        /// Called after the Form is intialized.
        /// </summary>
        public virtual void Initialized() {
        }

        public virtual void Terminate() {
        }

        public virtual Type Form {
            get {
                return _form;
            }
        }

        public FittingStepKey Key {
            get {
                return _key;
            }
        }

        public FittingStepKey Group {
            get {
                return _group;
            }
        }

        public ToolEntryCollection ToolEntries {
            get {
                // Because the collection is created here on first use, ClearToolEntries and every
                // AddToolEntry overload get a non-null collection.
                if (_toolEntries == null) {
                    _toolEntries = new ToolEntryCollection();
                }
                return _toolEntries;
            }
        }



        /// <summary>
        /// Static event: all steps share one subscriber list, and the step that raises it is passed
        /// as sender, so listeners must check the sender to know which step changed.
        /// </summary>
        public static event EventHandler ToolEntriesChanged;

        /// <summary>
        /// Notify listeners that the tool entries have changed.
        /// </summary>
        public void NotifyToolEntriesChanged() {
            // Raised only when this is called explicitly; adding or clearing tool entries does not
            // raise it.
            if (ToolEntriesChanged != null) {
                ToolEntriesChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Indicates of a second chance screen for unfitting has to be used.
        /// </summary>
        public virtual bool IsLastFittingStep
        {
            // False unless a subclass overrides it to mark its step.
            get { return false; }
        }

        public virtual bool IsNavigationEnabled
        {
            // Navigation stays enabled unless a subclass overrides this.
            get { return true; }
        }

        public event InstructionsChangedEventHandler InstructionsChanged;

        /// <summary>
        /// Notify listeners that the instructions have changed.
        /// </summary>
        public void NotifyInstructionsChanged(int entryIndex) {
            // entryIndex is passed on unchanged, and listeners read it as EntryIndex.
            if (InstructionsChanged != null) {
                InstructionsChanged(this, new InstructionsChangedEventArgs(entryIndex));
            }
        }

        public event EventHandler NavigationFlowChanged;

        /// <summary>
        /// Protected, so only the step itself can announce that its navigation flow changed.
        /// </summary>
        protected void NotifyNavigationFlowChanged() {
            if (NavigationFlowChanged != null) {
                NavigationFlowChanged(this, EventArgs.Empty);
            }
        }

        // ---------------------------------------------------------- Public methods

        public void ClearToolEntries() {
            ToolEntries.Clear();
        }

        public void AddToolEntry(FittingStepKey key) {
            ToolEntries.Add(new ToolEntry(key));
        }

        public void AddToolEntry(FittingStepKey key, string label) {
            ToolEntries.Add(new ToolEntry(key, label));
        }

        public void AddToolEntry(FittingStepKey key, CancelEventHandler handler) {
            ToolEntries.Add(new ToolEntry(key, handler));
        }

        public void AddToolEntry(FittingStepKey key, string label, CancelEventHandler handler) {
            ToolEntries.Add(new ToolEntry(key, label, handler));
        }

        /// <summary>
        /// msg and title are resource-key fragments, not final text: msg is looked up under
        /// "Wizard.Error." and title under "Wizard.Caption.". The method always returns false.
        /// </summary>
        public static bool ErrorMsg(string msg, string title) {
            MsgBox.Show(GetError(msg), GetCaption(title), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        /// <summary>
        /// Same lookup scheme as ErrorMsg, but the body text comes from "Wizard.Message." and is
        /// shown as a notification instead of a modal box.
        /// </summary>
        public static void NotifyMsg(string msg, string title) {
            GuiTools.ShowNotification(GetCaption(title), GetMessage(msg));
        }

        /// <summary>
        /// Builds the key by prefixing the fragment, e.g. GetError("Save") looks up
        /// "Wizard.Error.Save".
        /// </summary>
        public static string GetError(string key) {
            return GuiStrings.GetString("Wizard.Error." + key);
        }

        public static string GetMessage(string key) {
            return GuiStrings.GetString("Wizard.Message." + key);
        }

        public static string GetCaption(string key) {
            return GuiStrings.GetString("Wizard.Caption." + key);
        }

        private string KeyString {
            get {
                // Enum.GetName gives the member name, e.g. "Undefined" for
                // FittingStepKey.Undefined, and Label and Instructions use that name as their
                // resource key.
                return Enum.GetName(typeof(FittingStepKey), _key);
            }
        }

        /// <summary>
        /// Returns the same text as Label; there is no separate title resource.
        /// </summary>
        public String Title {
            get {
                return Label;
            }
        }

        /// <summary>
        /// allows to customize SubTitle text
        /// </summary>
        public virtual string SubTitle {
            // Unlike Label, the subtitle is stored text rather than a resource lookup. It starts
            // empty, and a subclass can override it.
            get { return _subTitle; }
            set { _subTitle = value; }
        }

        public String Label {
            get {
                return GetLabel(KeyString);
            }
        }

        public String Instructions {
            get {
                return GetInstructions(KeyString);
            }
        }

        /// <summary>
        /// Virtual so a subclass can redirect the lookup. Called from Label with the key name, so a
        /// step keyed Undefined reads "Wizard.Undefined.Label".
        /// </summary>
        public virtual string GetLabel(string toolKey) {
            return GuiStrings.GetString("Wizard." + toolKey + ".Label");
        }

        public virtual string GetInstructions(string toolKey) {
            return GuiStrings.GetString("Wizard." + toolKey + ".Instructions");
        }
    }

    /**
    * This event is fired when instructions have changed.
    */
    public class InstructionsChangedEventArgs : EventArgs
    {
        /// <summary>
        /// -1 is only the field's starting value; the only constructor always overwrites it.
        /// </summary>
        private int _entryIndex = -1;

        public InstructionsChangedEventArgs(int entryIndex) {
            _entryIndex = entryIndex;
        }

        public int EntryIndex {
            get { return _entryIndex; }
            set { _entryIndex = value; }
        }
    }

    /// <summary>
    /// A Hashtable keyed by FittingStepKey, so a step can be fetched directly by its key.
    /// </summary>
    public class FittingStepTable : System.Collections.Hashtable
    {
        public FittingStepTable() {
        }

        public new void Add(FittingStep fittingStep) {
            // The step's own Key is used as the table key. Hashtable.Add throws ArgumentException
            // if a step with the same key is already present.
            base.Add(fittingStep.Key, fittingStep);
        }

        public new FittingStep this[FittingStepKey key] {
            get {
                // Hashtable returns null for a missing key, so this gives null instead of
                // throwing.
                return (FittingStep)base[key];
            }
        }
    }

    /// <summary>
    /// One entry in a step's tool list: a target step key, an optional label fragment, an optional
    /// cancelable handler and an optional control.
    /// </summary>
    public class ToolEntry
    {
        private FittingStepKey _fittingStepKey;
        private string _label = "";
        private CancelEventHandler _selectStepCancelHandler = null;
        /// <summary>
        /// None of the constructors set this; it is assigned only through the Control property.
        /// </summary>
        private Control _control = null;

        public ToolEntry() {

        }
        public ToolEntry(FittingStepKey fittingStepKey) {
            _fittingStepKey = fittingStepKey;
        }

        public ToolEntry(FittingStepKey fittingStepKey, string label) {
            _fittingStepKey = fittingStepKey;
            _label = label;
        }

        public ToolEntry(FittingStepKey fittingStepKey, CancelEventHandler selectStepCancelHandler) {
            _fittingStepKey = fittingStepKey;
            _selectStepCancelHandler = selectStepCancelHandler;
        }

        public ToolEntry(FittingStepKey fittingStepKey, string label, CancelEventHandler selectStepCancelHandler) {
            _fittingStepKey = fittingStepKey;
            _label = label;
            _selectStepCancelHandler = selectStepCancelHandler;
        }

        public FittingStepKey FittingStepKey {
            get {
                return _fittingStepKey;
            }
            set {
                _fittingStepKey = value;
            }
        }

        public string Label {
            get {
                // The stored label is a key fragment, e.g. "Refresh" is looked up as
                // "Wizard.Tool.Refresh.Label". An empty label returns an empty string without a
                // lookup.
                if (_label != "") {
                    return GuiStrings.GetString("Wizard.Tool." + _label + ".Label");
                }
                return "";
            }
            set {
                _label = value;
            }
        }

        public Control Control {
            get {
                return _control;
            }
            set {
                _control = value;
            }
        }

        public CancelEventHandler SelectStepCancelHandler {
            get {
                return _selectStepCancelHandler;
            }
            set {
                _selectStepCancelHandler = value;
            }
        }
    }

    /// <summary>
    /// Typed wrapper over CollectionBase: each member casts to or from ToolEntry on top of the
    /// untyped List.
    /// </summary>
    public class ToolEntryCollection : System.Collections.CollectionBase
    {
        public ToolEntryCollection() {
        }

        /// <summary>
        /// Gives the indexer the metadata name "Item", which is what other .NET languages see.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        public ToolEntry this[int index] {
            get { return (ToolEntry)List[index]; }
        }

        public void Add(ToolEntry value) {
            List.Add(value);
        }

        public void AddRange(ToolEntry[] array) {
            // Entries are appended in array order; a null array throws when the foreach starts.
            foreach (ToolEntry toolEntry in array) {
                List.Add(toolEntry);
            }
        }

        public void CopyTo(ToolEntry[] array, int index) {
            List.CopyTo(array, index);
        }

        public bool Contains(ToolEntry value) {
            return (List.Contains(value));
        }

        public int IndexOf(ToolEntry value) {
            return (List.IndexOf(value));
        }

        public void Insert(int index, ToolEntry value) {
            List.Insert(index, value);
        }

        public void Remove(ToolEntry value) {
            List.Remove(value);
        }
    }
}
