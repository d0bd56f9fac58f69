/*
 * Keeps a group box showing one accessory's name, selection check box, serial number and status in
 * step with a WizSmartAccessory object, and writes the user's check box changes back to that
 * accessory. Initialize binds the accessory, subscribes to its SelectionChanged and
 * ConfigurationChanged events and to FittingTools.FittingChanged, and each of them re-reads the
 * accessory through UpdateControls. Dispose removes those handlers. Separately, the children of
 * panelControls are scaled on resize: the first bounds layout records their positions and the
 * panel size, and each later bounds layout scales positions from that snapshot.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix
{
    public partial class WizSmartAccessoryControl : UserControl
    {
        /// <summary>
        /// Gives the group box a tooltip naming the supporting side; LayoutSideIndicator sets it
        /// only when it also colors the border.
        /// </summary>
        ToolTip toolTipSideIndicator = new ToolTip();
        /// <summary>
        /// Resource keys that GuiStrings resolves to the tooltip text for the left and right side.
        /// </summary>
        string toolTipSideIndicatorKeyLeft = "Accessories.ToolTip.SideIndicator.Left";
        string toolTipSideIndicatorKeyRight = "Accessories.ToolTip.SideIndicator.Right";

        WizSmartAccessory _smartAccessory;
        /// <summary>
        /// True while UpdateControls copies accessory values into the controls, so
        /// checkBoxSelect_CheckedChanged can tell those changes apart from user clicks.
        /// </summary>
        bool _initializing;
        /// <summary>
        /// Each panel child mapped to its bounds when the snapshot was taken; it stays null until
        /// the first bounds layout.
        /// </summary>
        Dictionary<Control, Rectangle> _visibleControls;
        /// <summary>
        /// Panel size at the time of the snapshot; together with the current size it gives the
        /// scale factors.
        /// </summary>
        Size _oldSize;

        public WizSmartAccessoryControl()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// Call this once before the accessory is used; SmartAccessory and all three handlers
        /// depend on it. The child layout and the side colors are applied here as well as on later
        /// layouts.
        /// </summary>
        internal void Initialize(WizSmartAccessory smartAccessory)
        {
            _smartAccessory = smartAccessory;
            groupBox.Text = _smartAccessory.AccessoryName;
            _smartAccessory.SelectionChanged += SelectionChangedNotification;
            _smartAccessory.ConfigurationChanged += ConfigurationChangedNotification;
            FittingTools.FittingChanged += FittingTools_FittingChanged;
            UpdateControls();
            LayoutVisibleControls();
            LayoutSideIndicator();
        }

        internal WizSmartAccessory SmartAccessory
        {
            get { return _smartAccessory; }
        }

        /// <summary>
        /// The flag is set before Checked is assigned because that assignment raises
        /// CheckedChanged. Without it, a refresh would be written back to IsSelected as if the user
        /// had clicked.
        /// </summary>
        private void UpdateControls()
        {
            _initializing = true;
            checkBoxSelect.Checked = _smartAccessory.IsSelected;
            textBoxSerialNumber.Text = _smartAccessory.SerialNumber;
            labelStatus.Text = _smartAccessory.StatusText;
            labelStatus.Image = _smartAccessory.StatusImage;
            _initializing = false;
        }

        /// <summary>
        /// The sides that have a selection give Left, Right, Both or NotSet. Only Both or NotSet
        /// leads to a border color, taken from the side that supports this accessory type. For
        /// example, both sides present and the type supported only on Left gives a 2-pixel
        /// left-colored border, bold caption and the left tooltip. If neither side supports the
        /// type, the default look stays.
        /// </summary>
        private void LayoutSideIndicator()
        {
            Color clrBorderLeft = AppPlatform.Gui.SideColor.GetBorderLeft();
            Color clrBorderRight = AppPlatform.Gui.SideColor.GetBorderRight();

            AppFramework.Side side = AppFramework.Side.NotSet;
            AppFramework.BusinessTypes.IHiSelectionInfo[] hiSelectionInfoFromSides = AccessoriesHelper.HiSelectionInfoFromSides;
            if (hiSelectionInfoFromSides[AppFramework.Side.Left] != null)
            {
                side = AppFramework.Side.Left;
            }
            if (hiSelectionInfoFromSides[AppFramework.Side.Right] != null)
            {
                if (side == AppFramework.Side.Left)
                {
                    side = AppFramework.Side.Both;
                }
                else
                {
                    side = AppFramework.Side.Right;
                }
            }

            if (side == AppFramework.Side.Both || side == AppFramework.Side.NotSet)
            {
                // set border color depending on side where accessory is supported
                AppFramework.Side sideSupportingAccessory = AccessoriesHelper.GetSideSupportingAccessory(_smartAccessory.AccessoryType);

                if (sideSupportingAccessory == AppFramework.Side.Left)
                {
                    groupBox.BorderColor = clrBorderLeft;
                    groupBox.TextColor = clrBorderLeft;
                    groupBox.BorderSize = 2;
                    groupBox.Font = new Font(groupBox.Font, FontStyle.Bold);
                    toolTipSideIndicator.SetToolTip(groupBox, GuiStrings.GetString(toolTipSideIndicatorKeyLeft));
                }
                else if (sideSupportingAccessory == AppFramework.Side.Right)
                {
                    groupBox.BorderColor = clrBorderRight;
                    groupBox.TextColor = clrBorderRight;
                    groupBox.BorderSize = 2;
                    groupBox.Font = new Font(groupBox.Font, FontStyle.Bold);
                    toolTipSideIndicator.SetToolTip(groupBox, GuiStrings.GetString(toolTipSideIndicatorKeyRight));
                }
            }
        }

        #region Control Events
        /// <summary>
        /// Ignores changes made by UpdateControls and passes only user clicks on to the accessory.
        /// </summary>
        private void checkBoxSelect_CheckedChanged(object sender, EventArgs e)
        {
            if (!_initializing)
            {
                _smartAccessory.IsSelected = checkBoxSelect.Checked;
            }
        }
        #endregion

        #region Event handling
        /// <summary>
        /// The controls are refreshed before logging, so a logging failure, which the empty catch
        /// swallows, cannot stop the refresh.
        /// </summary>
        private void SelectionChangedNotification(object sender, EventArgs e)
        {
            // synchronize control with smart accessory
            UpdateControls();
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    List<IpfgFittingLogging.TraceParam> traceParams = new List<IpfgFittingLogging.TraceParam>();
                    traceParams.Add(new IpfgFittingLogging.TraceParam("AccessoryName", _smartAccessory.AccessoryName));
                    traceParams.Add(new IpfgFittingLogging.TraceParam("AccessorySelected", _smartAccessory.IsSelected.ToString()));
                    IpfgFittingLogging.FALogHelper.TraceCommand(IpfgFittingLogging.TraceAction.AccessorySelectionChanged, this, traceParams);
                }
            }
            catch
            {
            }
        }

        private void ConfigurationChangedNotification(object sender, EventArgs e)
        {
            // synchronize control with smart accessory
            UpdateControls();
        }

        private void FittingTools_FittingChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The accessory handlers are removed here, so the accessory keeps no reference to this
            // control after disposal.
            if (disposing)
            {
                // unsubscribe from events
                if (_smartAccessory != null)
                {
                    _smartAccessory.SelectionChanged -= SelectionChangedNotification;
                    _smartAccessory.ConfigurationChanged -= ConfigurationChangedNotification;
                    FittingTools.FittingChanged -= FittingTools_FittingChanged;
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Positions scale both ways, but width only shrinks. With a snapshot panel width of 200
        /// and a control at Left 40, Width 80, a width of 300 gives Left 60 and Width min(80, 120)
        /// = 80, while 100 gives Left 20 and Width min(80, 40) = 40. Heights are not changed.
        /// </summary>
        private void LayoutVisibleControls()
        {
            Size newSize = this.panelControls.Size;

            float factorWidth = (float)newSize.Width / (float)_oldSize.Width;
            float factorHeight = (float)newSize.Height / (float)_oldSize.Height;

            Rectangle boundsOld;
            foreach (Control control in _visibleControls.Keys)
            {
                boundsOld = _visibleControls[control];
                control.Top = (int)(boundsOld.Top * factorHeight);
                control.Left = (int)(boundsOld.Left * factorWidth);
                control.Width = Math.Min(boundsOld.Width, (int)(boundsOld.Width * factorWidth));
            }
        }

        /// <summary>
        /// Records every child of panelControls, whether visible or not. Later layouts scale from
        /// this single snapshot rather than from the last result, so rounding errors don't build
        /// up.
        /// </summary>
        private void CollectVisibleControls()
        {
            _oldSize = this.panelControls.Size;
            _visibleControls = new Dictionary<Control, Rectangle>();
            foreach (Control control in this.panelControls.Controls)
            {
                Rectangle bounds = control.Bounds;
                _visibleControls.Add(control, bounds);
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Reacts only to bounds changes, so other layout passes leave the scaled positions
            // alone.
            // Mono names the resized control only in AffectedComponent; .NET's AffectedControl is AffectedComponent as Control
            if (((e.AffectedComponent as Control) != null) && (e.AffectedProperty != null) && (e.AffectedProperty.ToString() == "Bounds"))
            {
                // The snapshot is taken only once, at the first bounds layout; later layouts reuse
                // it.
                if (_visibleControls == null)
                {
                    CollectVisibleControls();
                }
                LayoutVisibleControls();
            }
        }
    }
}
