/*
 * Attaches a logging text to any WinForms control, keyed by the control's window handle in one
 * static dictionary shared by every provider instance. Each set copies the provider's current
 * Description into a new FALogInfo. The first non-null text stored for a handle also hooks the
 * control's handle events, so the entry follows the control when its window is recreated.
 */
namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;

    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(FALogExtenderProvider), "FALogExtenderProvider.png")]
    [ProvideProperty("FittingActionLoggingText", typeof(Control))]
    public class FALogExtenderProvider : Component, IExtenderProvider
    {
        private string _Description;
        /// <summary>
        /// Keyed by window handle rather than by Control, so reading control.Handle below creates
        /// the window if it does not exist yet.
        /// </summary>
        private static readonly Dictionary<IntPtr, FALogInfo> _HashTable = new Dictionary<IntPtr, FALogInfo>();

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public static Dictionary<IntPtr, FALogInfo> HashTable
        {
            get { return _HashTable; }
        }

        #region IExtenderProvider Members

        bool IExtenderProvider.CanExtend(object target)
        {
            if (target is Control)
                return true;
            else
                return false;
        }

        #endregion

        [DefaultValue("")]
        public string GetFittingActionLoggingText(Control control)
        {
            if (HashTable.ContainsKey(control.Handle))
            {
                FALogInfo t_FALogInfo = (FALogInfo)HashTable[control.Handle];
                return (t_FALogInfo.Text);
            }
            else
            {
                return null;
            }
        }

        public void SetFittingActionLoggingText(Control control, string value)
        {
            FALogInfo t_FALogInfo = new FALogInfo();
            t_FALogInfo.Description = Description;
            t_FALogInfo.Text = value;

            // A null value for an unknown handle adds nothing. For a known handle, a null value
            // replaces the entry with one whose Text is null rather than removing it.
            if (!HashTable.ContainsKey(control.Handle))
            {
                if (t_FALogInfo.Text != null)
                {
                    HashTable.Add(control.Handle, t_FALogInfo);
                    TrackHandle(control);
                }
            }
            else
            {
                HashTable[control.Handle] = t_FALogInfo;
            }
        }

        private static void TrackHandle(Control control)
        {
            IntPtr t_Handle = control.Handle;
            FALogInfo t_Pending = null;
            // On destroy, the entry is moved out of the table into t_Pending. TryGetValue sets
            // t_Pending to null when no entry exists, so a later create restores nothing.
            control.HandleDestroyed += delegate
            {
                if (HashTable.TryGetValue(t_Handle, out t_Pending))
                    HashTable.Remove(t_Handle);
            };
            control.HandleCreated += delegate
            {
                // The recreated window has a new handle, so it is captured both for restoring the
                // entry now and for the next destroy.
                t_Handle = control.Handle;
                if (t_Pending != null)
                {
                    HashTable[t_Handle] = t_Pending;
                    t_Pending = null;
                }
            };
        }
    }

    public class FALogInfo
    {
        private string _Description;
        private string _Text;

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
    }
}
