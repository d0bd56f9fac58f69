/*
 * Records chosen control properties of the active snapshot-capable form when a command runs, and
 * writes them back when the history restores that command. GuiSnapshotHandler is a single instance
 * wired into the history command node's callbacks. Taking a snapshot stores it per form type and
 * tags the composite command with its id. The pre-restore, restore and check callbacks later look
 * that id up again for the current form. GuiSnapshot reads the form's ControlProperties paths by
 * walking the control tree and using reflection, writes them back the same way, and every stored
 * snapshot is dropped when the selected patient changes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Handles snapshotting and restoring the gui.
    /// </summary>
    class GuiSnapshotHandler
    {
        /// <summary>
        /// Single shared handler; it stays null until Initialize runs.
        /// </summary>
        static GuiSnapshotHandler _instance = null;

        /// <summary>
        /// Win32 call that stops painting of one window; passing IntPtr.Zero releases the lock.
        /// </summary>
        [DllImport("User32")]
        private extern static bool LockWindowUpdate(IntPtr hWndLock);

        /// <summary>
        /// The null check means repeated calls neither add a second patient-change subscription nor
        /// rewire the history callbacks.
        /// </summary>
        internal static void Initialize()
        {
            if (_instance == null)
            {
                ClientTools.SelectedPatientChanged += new EventHandler(ClientTools_SelectedPatientChanged);

                _instance = new GuiSnapshotHandler();
            }
        }

        /// <summary>
        /// Drops every form type's list at once, since the stored snapshots belong to the previous
        /// patient's history.
        /// </summary>
        static void ClientTools_SelectedPatientChanged(object sender, EventArgs e)
        {
            _instance._forms.Clear();
        }

        /// <summary>
        /// Snapshots are grouped by the runtime type of the form, so all instances of one form
        /// class share a list; entries are only removed by the patient-change clear.
        /// </summary>
        Dictionary<Type, List<GuiSnapshot>> _forms = new Dictionary<Type, List<GuiSnapshot>>();
        /// <summary>
        /// Shared empty result for lookups with no form or no list, so callers can loop without a
        /// null check; nothing is ever added to it.
        /// </summary>
        List<GuiSnapshot> _emptyGuiSnapshotList = new List<GuiSnapshot>();
        
        protected GuiSnapshotHandler()
        {
            CommonData.HistoryNode.GetCommandNode().TakeGuiSnapshot = OnTakeGuiSnapshot;
            CommonData.HistoryNode.GetCommandNode().PreRestoreGuiSnapshot = OnPreRestoreGuiSnapshot;
            CommonData.HistoryNode.GetCommandNode().RestoreGuiSnapshot = OnRestoreGuiSnapshot;
            CommonData.HistoryNode.GetCommandNode().CheckHandledCommand = OnCheckHandledCommand;
        }

        /// <summary>
        /// Called with the command being executed. A snapshot is taken only when the current form
        /// lists that command in SnapshotCommands, and its id is stored on the composite so the
        /// later restore and check calls can find it.
        /// </summary>
        private void OnTakeGuiSnapshot(Command key, ICompositeCommand composite)
        {
            if (composite == null) // It means to take the snapshot is not needed, no one will use it anyway
            {
                return;
            }

            IFormBase form1 = GetSnapshottedForm();
            IGuiSnapshotSupport supportFrm = form1 as IGuiSnapshotSupport;

            if (supportFrm != null)
            {
                foreach (Command cmd in supportFrm.SnapshotCommands)
                {
                    if (cmd == key)
                    {
                        GuiSnapshot snapshot = new GuiSnapshot(supportFrm);

                        // Creates the list lazily, so the first snapshot for a form type starts
                        // it.
                        if (_forms.ContainsKey(form1.GetType()) == false)
                        {
                            _forms.Add(form1.GetType(), new List<GuiSnapshot>());
                        }

                        _forms[form1.GetType()].Add(snapshot);
                        composite.GuiSnapshotId = snapshot.Id;
                    }
                }
            }
        }

        /// <summary>
        /// Runs before the history replays a composite. Locking the form's window here keeps it
        /// from repainting while values are set; OnRestoreGuiSnapshot releases the lock afterwards.
        /// </summary>
        private void OnPreRestoreGuiSnapshot(Guid snapshotId, bool bUndo)
        {
            IFormBase form = GetSnapshottedForm();

            GuiSnapshot snapshot = FindGuiSnapshot(form, snapshotId);

            if (snapshot != null)
            {
                // Dirty trick - lock updating form window:
                LockWindowUpdate(form.Control.Handle);
            }
        }

        /// <summary>
        /// Writes the stored values back into the current form, then releases the lock taken in
        /// OnPreRestoreGuiSnapshot so the form repaints once.
        /// </summary>
        private void OnRestoreGuiSnapshot(Guid snapshotId, bool bUndo)
        {
            IFormBase form = GetSnapshottedForm();

            GuiSnapshot snapshot = FindGuiSnapshot(form, snapshotId);

            if (snapshot != null)
            {
                snapshot.Restore(form as IGuiSnapshotSupport);
                LockWindowUpdate(IntPtr.Zero);
            }
        }

        /// <summary>
        /// Returns true when the current form's type owns the snapshot, and then replaces the
        /// command description with the tooltip taken from the form's Description at capture time.
        /// </summary>
        private bool OnCheckHandledCommand(Guid snapshotId, ref string sCmdDescription)
        {
            IFormBase form = GetSnapshottedForm();

            GuiSnapshot snapshot = FindGuiSnapshot(form, snapshotId);

            if (snapshot != null)
            {
                sCmdDescription = snapshot.Tooltip;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// An embedding form hands over its embedded part, and a form that supports snapshots
        /// itself is used directly. Otherwise the main form manager's current form is tried, and
        /// the result is null when none of these supports snapshots.
        /// </summary>
        private IFormBase GetSnapshottedForm()
        {
            Form form = Form.ActiveForm;

            if (form is IEmbeddedGuiSnapshotSupport)
            {
                return (form as IEmbeddedGuiSnapshotSupport).EmbeddedGuiSnapshotSupport ??
                        MainFormManager.Instance.CurrentForm as IGuiSnapshotSupport;
            }

            return (form as IGuiSnapshotSupport) ??
                    MainFormManager.Instance.CurrentForm as IGuiSnapshotSupport;
        }

        /// <summary>
        /// Looks the list up by the form's runtime type, the same key OnTakeGuiSnapshot stores
        /// under.
        /// </summary>
        private List<GuiSnapshot> FindGuiSnapshots(IFormBase form)
        {
            if (form != null)
            {
                List<GuiSnapshot> list = null;

                if (_forms.TryGetValue(form.GetType(), out list))
                {
                    return list;
                }
            }
            return _emptyGuiSnapshotList;
        }

        /// <summary>
        /// Linear search by id; returns null when the id was recorded for another form type or has
        /// been cleared.
        /// </summary>
        private GuiSnapshot FindGuiSnapshot(IFormBase form, Guid snapshotId)
        {
            foreach (GuiSnapshot gs in FindGuiSnapshots(form))
            {
                if (gs.Id == snapshotId)
                {
                    return gs;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// One capture of a form's control state: a flat map from colon-separated control path,
    /// optionally with a property, to the value read at capture time.
    /// </summary>
    class GuiSnapshot
    {
        Guid _guid;
        DateTime _time;
        string _tooltip;

        /// <summary>
        /// Captures values immediately. Any exception while reading is swallowed, so the snapshot
        /// still gets an id and tooltip but may hold only some of the values, or none.
        /// </summary>
        public GuiSnapshot(IGuiSnapshotSupport snapshotSupport)
        {
            _time = DateTime.Now;
            _guid = Guid.NewGuid();
            _tooltip = snapshotSupport.Description;

            try
            {
                string[] asControlProperties = snapshotSupport.ControlProperties;

                CollectData(snapshotSupport.Control, snapshotSupport.Control, CreateNamesDictionary(asControlProperties));
            }
            catch
            {
            }
        }

        internal Guid Id
        {
            get { return _guid; }
        }

        internal DateTime Time
        {
            get { return _time; }
        }

        internal string Tooltip
        {
            get { return _tooltip; }
            set { _tooltip = value; }
        }

        /// <summary>
        /// Keys are full paths such as form:panel:list.Text for property values, or form:panel:list
        /// for ControlTypeData entries.
        /// </summary>
        Dictionary<string, object> _propValues = new Dictionary<string, object>();

        /// <summary>
        /// For each configured path, restores the first stored key that contains it as a
        /// case-sensitive substring, then moves on to the next path. Configured paths with no
        /// matching key are skipped.
        /// </summary>
        internal void Restore(IGuiSnapshotSupport form)
        {
            if (form != null)
            {
                string[] controlProperties = form.ControlProperties;

                foreach (string prop in controlProperties)
                {
                    foreach (string name in _propValues.Keys)
                    {
                        if (name.Contains(prop))
                        {
                            Restore(form.Control, name, _propValues[name]);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites the file, writing the current time on the first line followed by the
        /// DumpToString text.
        /// </summary>
        internal void DumpToFile(string sFileName)
        {
            System.IO.StreamWriter sw = new System.IO.StreamWriter(sFileName, false);

            sw.WriteLine(DateTime.Now.ToString());
            sw.Write(DumpToString());

            sw.Close();
        }

        /// <summary>
        /// Writes one line per stored key: the key, a tab, then the value's ToString or
        /// &lt;null&gt;.
        /// </summary>
        internal string DumpToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            foreach (string name in _propValues.Keys)
            {
                sb.Append(name + '\t');
                sb.Append((_propValues[name] != null)? _propValues[name].ToString() : "<null>");
                sb.Append(Environment.NewLine);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Drops the property part after the last dot, so form:panel:list.Text gives
        /// form:panel:list; a name with no dot is returned unchanged.
        /// </summary>
        string ExtractCtrlFullName(string fullName)
        {
            int ind = fullName.LastIndexOf('.');

            if (ind < 0)
            {
                return fullName;
            }

            return fullName.Substring(0, ind);
        }

        /// <summary>
        /// Returns the last path segment without its property, so form:panel:list.Text gives list.
        /// With no colon, LastIndexOf returns -1, so the start index becomes 0.
        /// </summary>
        string ExtractCtrlName(string fullName)
        {
            int startInd = fullName.LastIndexOf(':') + 1;

            if (startInd < 0)
            {
                startInd = 0;
            }
            int endInd = fullName.IndexOf('.', startInd);

            if (endInd < 0)
            {
                endInd = fullName.Length;
            }

            return fullName.Substring(startInd, endInd - startInd);
        }

        /// <summary>
        /// Returns the text after the last dot, or null when there is no dot; null marks a path
        /// that names a whole control rather than one of its properties.
        /// </summary>
        string ExtractPropertyName(string fullName)
        {
            int ind = fullName.LastIndexOf('.');

            if (ind < 0)
            {
                return null;
            }

            return fullName.Substring(ind + 1);
        }

        /// <summary>
        /// Groups the configured paths by their lower-cased final control name, so CollectData can
        /// test each control with one lookup; list.Text and panel:List both land under list.
        /// </summary>
        Dictionary<string, List<string>> CreateNamesDictionary(string[] fullNames)
        {
            Dictionary<string, List<string>> ret = new Dictionary<string, List<string>>();
            string s;

            foreach (string fullName in fullNames)
            {
                s = ExtractCtrlName(fullName).ToLower();

                if (ret.ContainsKey(s) == false)
                {
                    ret.Add(s, new List<string>());
                }

                ret[s].Add(fullName);
            }

            return ret;
        }

        /// <summary>
        /// Builds the colon-separated path from root down to ctrl by walking Parent links. It
        /// returns just the control's name when ctrl is the root, and null when ctrl is not inside
        /// rootCtrl.
        /// </summary>
        string GetControlFullName(Control rootCtrl, Control ctrl)
        {
            System.Text.StringBuilder sbResult = new System.Text.StringBuilder(ctrl.Name);

            while (ctrl != rootCtrl)
            {
                ctrl = ctrl.Parent;

                if (ctrl == null)
                {
                    return null;
                }

                // Skips the separator while the text is still empty, which happens when ctrl
                // itself has no name.
                if (sbResult.Length > 0)
                {
                    sbResult.Insert(0, ":");
                }

                sbResult.Insert(0, ctrl.Name);
            }

            return sbResult.ToString();
        }

        /// <summary>
        /// Depth-first walk from currentCtrl. Each configured path is consumed once it matches, and
        /// descent stops once no paths remain.
        /// </summary>
        void CollectData(Control rootCtrl, Control currentCtrl, Dictionary<string, List<string>> ctrlNamesDict)
        {
            if (ctrlNamesDict.Count == 0)
            {
                return;
            }

            // Returning here, before the child loop, skips an unnamed control together with its
            // whole subtree.
            if (currentCtrl == null ||
                currentCtrl.Name == string.Empty)
            {
                return;
            }

            // ctrlNamesDict is case-insensitive, when fullNames are not (PF-70):
            List<string> fullNames = null;

            if (ctrlNamesDict.TryGetValue(currentCtrl.Name.ToLower(), out fullNames))
            {
                CollectControlData(rootCtrl, currentCtrl, fullNames);

                // Once the key is removed, later controls with the same name are not checked, so
                // the first match in depth-first order wins.
                if (fullNames.Count == 0)
                {
                    ctrlNamesDict.Remove(currentCtrl.Name.ToLower());
                }
            }

            foreach (Control ctrl in currentCtrl.Controls)
            {
                CollectData(rootCtrl, ctrl, ctrlNamesDict);
            }
        }

        /// <summary>
        /// The loop runs backwards so that RemoveAt does not shift entries still waiting to be
        /// visited.
        /// </summary>
        void CollectControlData(Control rootCtrl, Control ctrl, List<string> fullNames)
        {
            for (int i = fullNames.Count - 1; i >= 0; i--)
            {
                string fullName = fullNames[i];
                string prop = ExtractPropertyName(fullName);

                if (prop == null)
                {
                    string ctrlFullName = GetControlFullName(rootCtrl, ctrl);

                    // Case-insensitive suffix match, so a configured panel:list matches the actual
                    // path Form1:panel:List.
                    if (ctrlFullName.EndsWith(fullName, StringComparison.OrdinalIgnoreCase))
                    {
                        _propValues[ctrlFullName] = new ControlTypeData(ctrl);
                        fullNames.RemoveAt(i);
                    }
                }
                else
                {
                    BindingFlags bindingFlags = BindingFlags.Public | BindingFlags.Instance;

                    PropertyInfo pi = ctrl.GetType().GetProperty(prop, bindingFlags);

                    // Only readable and writable public instance properties are kept, because
                    // Restore must be able to set the value back. The key uses pi.Name, which
                    // carries the property's real casing.
                    if (pi != null && pi.CanRead && pi.CanWrite) // Write only properties are not serialized/deserialized
                    {
                        string pattern = GetControlFullName(rootCtrl, ctrl) + '.' + pi.Name;

                        if (pattern.EndsWith(fullName, StringComparison.OrdinalIgnoreCase))
                        {
                            _propValues[pattern] = pi.GetValue(ctrl, null);
                            fullNames.RemoveAt(i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the stored path back to a control and applies the value. Every failure is
        /// swallowed, so one bad entry does not stop the rest.
        /// </summary>
        void Restore(Control rootCtrl, string ctrlName, object valueToRestore)
        {
            try
            {
                Control ctrl = FindControl(rootCtrl, ExtractCtrlFullName(ctrlName));

                if (valueToRestore is ControlTypeData)
                {
                    (valueToRestore as ControlTypeData).SetTypeData(ctrl);
                }
                else
                {
                    PropertyInfo pi = ctrl.GetType().GetProperty(ExtractPropertyName(ctrlName));

                    pi.SetValue(ctrl, valueToRestore, null);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Follows a colon-separated path from parentCtrl using exact, case-sensitive names, and
        /// the first segment must be parentCtrl's own name. When a segment has no matching child,
        /// the walk stays on the current control.
        /// </summary>
        Control FindControl(Control parentCtrl, string fullName)
        {
            string[] asNames = fullName.Split(new char[] { ':' });

            if (asNames[0] != parentCtrl.Name)
            {
                // A Kind of Assert . Perhaps it would be better to log something or throw an exception.
                throw new ArgumentException("Can't find control defined by full name.");
            }

            Control currentCtrl = parentCtrl;

            for (int i = 1; i < asNames.Length; i++)
            {
                foreach (Control ctrl in currentCtrl.Controls)
                {
                    if (ctrl.Name == asNames[i])
                    {
                        currentCtrl = ctrl;
                        break;
                    }
                }
            }

            return currentCtrl;
        }

        /// <summary>
        /// State for a whole control. Only tree lists carry extra data: their selected node id, or
        /// -1 when nothing was selected.
        /// </summary>
        internal class ControlTypeData
        {
            Type _type = null;
            int _nTreeListSelectedId = -1;

            internal ControlTypeData(Control ctrl)
            {
                if (ctrl != null)
                {
                    _type = ctrl.GetType();

                    // Matches the type by simple name only. For an unrelated class with that name,
                    // the as cast yields null, which CollectTreeListData ignores.
                    if (_type.Name == typeof(TreeList).Name)
                    {
                        CollectTreeListData(ctrl as TreeList);
                    }
                }
            }

            internal void SetTypeData(Control ctrl)
            {
                if (_type != null && ctrl != null)
                {
                    if (_type.Name == typeof(TreeList).Name)
                    {
                        SetTreeListData(ctrl as TreeList);
                    }
                }
            }

            /// <summary>
            /// Readable form used by DumpToString.
            /// </summary>
            public override string ToString()
            {
                if (_type != null)
                {
                    if (_type.Name == typeof(TreeList).Name)
                    {
                        return "{Type: " + _type.FullName + ", Selected ID: " + _nTreeListSelectedId.ToString() + '}';
                    }
                }

                return base.ToString();
            }

            void CollectTreeListData(TreeList ctrl)
            {
                if (ctrl != null && ctrl.SelectedNode != null)
                {
                    _nTreeListSelectedId = ctrl.SelectedNode.Id;
                }
            }

            /// <summary>
            /// Reselects the node with the saved id when it still exists; otherwise the current
            /// selection is left as it is.
            /// </summary>
            void SetTreeListData(TreeList ctrl)
            {
                if (ctrl == null)
                {
                    return;
                }

                DevExpress.XtraTreeList.Nodes.TreeListNode tln = FindTreeNodeById(ctrl.Nodes, _nTreeListSelectedId);

                if (tln != null)
                {
                    ctrl.SelectedNode = tln;
                }
            }

            /// <summary>
            /// Depth-first search that checks each node before its children and returns the first
            /// node with a matching id.
            /// </summary>
            DevExpress.XtraTreeList.Nodes.TreeListNode FindTreeNodeById(DevExpress.XtraTreeList.Nodes.TreeListNodes nodes, int nId)
            {
                if (nodes == null)
                {
                    return null;
                }

                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode tln in nodes)
                {
                    if (tln.Id == nId)
                    {
                        return tln;
                    }

                    DevExpress.XtraTreeList.Nodes.TreeListNode child = FindTreeNodeById(tln.Nodes, nId);

                    if (child != null)
                    {
                        return child;
                    }
                }

                return null;
            }
        }
    }
}
