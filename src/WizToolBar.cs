/*
 * Binds the undo, mute-left, mute-right and recalculate buttons to application commands as trigger
 * items. Initialize registers them once, and Dispose in the designer part unregisters them only
 * when _initialized is set.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform;

namespace ZalleRo.FittingApp.Fentanix
{
    public partial class WizToolBar : TransparentUserControl
    {
        /// <summary>
        /// Set only by Initialize; it stops duplicate registration and tells Dispose whether
        /// RemoveTriggers is needed.
        /// </summary>
        private bool _initialized;

        public WizToolBar()
        {
            InitializeComponent();
            // With components null, Dispose skips the container branch.
            this.components = null;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public void Initialize()
        {
            if (!_initialized)
            {
                AddTriggers();
                _initialized = true;
            }
        }

        public void AddTriggers()
        {
            Commands.AddTriggerItem(Commands.CmdEditUndo, this.tbUndo);
            Commands.AddTriggerItem(Commands.CmdMuteHiLeft, this.tbMuteLeft);
            Commands.AddTriggerItem(Commands.CmdMuteHiRight, this.tbMuteRight);
            Commands.AddTriggerItem(Commands.CmdRecalculate, this.tbRecalculate);
        }

        /// <summary>
        /// Removes the same four command and button pairs that AddTriggers adds.
        /// </summary>
        public void RemoveTriggers()
        {
            Commands.RemoveTriggerItem(Commands.CmdEditUndo, this.tbUndo);
            Commands.RemoveTriggerItem(Commands.CmdMuteHiLeft, this.tbMuteLeft);
            Commands.RemoveTriggerItem(Commands.CmdMuteHiRight, this.tbMuteRight);
            Commands.RemoveTriggerItem(Commands.CmdRecalculate, this.tbRecalculate);
        }
    }
}
