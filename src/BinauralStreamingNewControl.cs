/*
 * Shows a single drop-down for a program's BinauralStreamingEnabled parameter and writes the
 * user's choice back to the program's BinauralStreamingManualProgB feature. Init looks up the
 * feature and compares the parameter's dynamic range on both sides' current fittings. If the
 * ranges match, it prepares and fills the combo box; otherwise it hides the control. The
 * selection-changed handler ignores events until Init has finished, so filling the list does not
 * write to the device. IsBinauralStreamingEnabled and SetBinauralStreamingEnabled read and set the
 * selection by the item tag "On".
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using ZalleRo.AppPlatform.Gui;

using ProgramTypeBaseType = ZalleRo.AppFramework.BusinessTypes.ProgramTypeBaseType;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Hipi;
using BinauralStreamingManualProgB = ZalleRo.AppPlatform.Hipi.IBinauralStreamingManualProgB;
using FittingNode = ZalleRo.AppPlatform.Facade.IFittingNode;

namespace ZalleRo.FittingApp.Fentanix
{
    public partial class BinauralStreamingNewControl : UserControl
    {
        /// <summary>
        /// False while Init runs and true once it returns, on every path; the selection handler
        /// checks it to skip events raised while the list is being filled.
        /// </summary>
        private bool _controlsInit;
        /// <summary>
        /// Feature taken from the program in Init; the selection handler writes through it, so Init
        /// must run before any user selection.
        /// </summary>
        private BinauralStreamingManualProgB _binauralStreamingB;

        /// <summary>
        /// Constructor.
        /// </summary>
        public BinauralStreamingNewControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets a value indicating whether the control has been initialized.
        /// </summary>
        public bool IsInitialized { get { return _controlsInit; } }

        public bool? IsBinauralStreamingEnabled
        {
            get
            {
                
                // Returns null when nothing is selected, including after FillCombobox found no
                // item matching the current value and set index -1.
                if (comboBoxA != null && comboBoxA.SelectedItem != null)
                {
                    ListEntry newEntry = new ListEntry(((ImageComboBoxItem)comboBoxA.SelectedItem).Tag.ToString(), ((ImageComboBoxItem)comboBoxA.SelectedItem).Text.ToString());
                    String key = Convert.ToString(newEntry.Key);
                    // Only the exact key "On" gives true; any other tag value gives false.
                    if (key.Equals("On")) { return true; } else { return false; }
               }
               return null;
            }
        }

        /// <summary>
        /// Initializes the control for a program.
        /// </summary>
        /// <param name="program">The program.</param>
        /// <returns>true if the control is used and false if not.</returns>
        public bool Init(IProgramNode program)
        {
            bool retVal = false;
            this._controlsInit = false;

            if (program != null)
            {
                this._binauralStreamingB = (BinauralStreamingManualProgB)program.GetFeature<BinauralStreamingManualProgB>();
                if (_binauralStreamingB != null)
                {
                    // The array length is the value of Side.Both, and each side from Side.Sides is
                    // used as an index into it.
                    IEnumValueRange[] dynRange = new IEnumValueRange[ZalleRo.AppFramework.Side.Both];

                    // Get dynamics for both sides                
                    foreach (ZalleRo.AppFramework.ESide eSide in ZalleRo.AppFramework.Side.Sides)
                    {
                        ZalleRo.AppFramework.Side side = (ZalleRo.AppFramework.Side)eSide;
                        // A side without a current fitting, or whose fitting has no program with
                        // this ProgramID, leaves its slot null.
                        FittingNode fitting = FittingUtils.CurrentPatient.GetCurrentFitting(side);
                        if (fitting != null)
                        {
                            IProgramNode programNode = (IProgramNode)fitting.GetProgramNode(program.ProgramID);
                            if (programNode != null)
                            {
                                dynRange[(int)side] = programNode.GetFeatureParamDynamicRange(typeof(BinauralStreamingManualProgB), ZalleRo.AppFramework.BusinessTypes.HIModelDefs.EParams.BinauralStreamingEnabled.ToString()) as IEnumValueRange;
                            }
                        }
                    }

                    //Check if dynamic ranges are equal
                    if (dynRange[ZalleRo.AppFramework.Side.Left] == null || dynRange[ZalleRo.AppFramework.Side.Right] == null || dynRange[ZalleRo.AppFramework.Side.Left].IsContainedIn(dynRange[ZalleRo.AppFramework.Side.Right]) && dynRange[ZalleRo.AppFramework.Side.Right].IsContainedIn(dynRange[ZalleRo.AppFramework.Side.Left]))
                    {
                        retVal = true;
                        IEnumValueRange dynRangeProgram = program.GetFeatureParamDynamicRange(typeof(BinauralStreamingManualProgB), ZalleRo.AppFramework.BusinessTypes.HIModelDefs.EParams.BinauralStreamingEnabled.ToString()) as IEnumValueRange;
                        // Falls back to the feature parameter's own range when the program gives
                        // no enum range for it.
                        if (dynRangeProgram == null)
                            dynRangeProgram = _binauralStreamingB.BinauralStreamingEnabled.DynamicRange;
                        // Prepare combobox
                        PrepareCombobox(comboBoxA, label1, program);

                        // Setting SelectedIndex inside FillCombobox raises SelectedIndexChanged,
                        // and _controlsInit is still false here, so that event does not write a
                        // value.
                        FillCombobox(comboBoxA, _binauralStreamingB.BinauralStreamingEnabled, dynRangeProgram.DefaultValue);
                        this.Visible = true;
                    }
                    else
                        this.Visible = false;
                }
                else
                    this.Visible = false;
            }
            this._controlsInit = true;
            return retVal;
        }

        /// <summary>
        /// Prepares the combo box.
        /// </summary>
        /// <param name="combobox">The combobox.</param>
        /// <param name="label">The label.</param>
        /// <param name="program">The program.</param>
        private void PrepareCombobox(ImageComboBox combobox, ZalleRo.AppPlatform.Gui.Label label, IProgramNode program)
        {
            string text = string.Empty;
            text = "DuoPhone";
            // Text of 42 or more characters is cut to its first 40. "DuoPhone" has 8 characters
            // and is shown whole.
            label.Text = text.Length < 42 ? text : text.Substring(0, 40);
            label.Visible = true;

            // Clearing first lets Init be called again for another program without duplicating
            // items.
            combobox.Items.Clear();

            // Enable the combobox
            combobox.Enabled = true;

            combobox.DisplayMember = "Value";
            combobox.ValueMember = "Key";

            // Holds the single image at index 0, which FillCombobox gives only to the
            // default-value item.
            System.Windows.Forms.ImageList imglist = new ImageList();
            imglist.Images.Add(ToolBarImageSet16.GetImage(ToolBarImageSet16.Target));
            combobox.ImageList = imglist;
        }

        /// <summary>
        /// Fills the combo box.
        /// </summary>
        /// <param name="combobox">The combobox.</param>
        /// <param name="param">The parameter.</param>
        /// <param name="defaultValue">The default value.</param>
        private void FillCombobox(ImageComboBox combobox, IEnumParam param, string defaultValue)
        {
            int selectedIndex = -1;
            foreach (string s in param.DynamicRange.Values)
            {
                // Each range value s is shown through the string resource "Text." + s, while s
                // itself is kept as the item Tag that the other members compare against "On".
                string text = GuiStrings.GetString("Text." + s);
                ImageComboBoxItem imageComboBoxItem = new ImageComboBoxItem(text, (defaultValue == s) ? 0 : -1, (defaultValue == s), combobox.ForeColor, s);

                var index = combobox.Items.Add(imageComboBoxItem);
                // Selects the item whose raw value equals the parameter's current value. If none
                // matches, the index stays -1 and nothing is selected.
                if (param.Value == s)
                {
                    selectedIndex = index;
                }
            }
            combobox.SelectedIndex = selectedIndex;
            combobox.Visible = true;
        }

        /// <summary>
        /// Adds the selected index changed event handler.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void AddSelectedIndexChangedEventHandler(EventHandler handler)
        {
            // Removing the handler before adding it means repeated calls with the same handler
            // leave one subscription.
            comboBoxA.SelectedIndexChanged -= handler;
            comboBoxA.SelectedIndexChanged += handler;
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the comboBoxA control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void comboBoxA_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this._controlsInit)
                return;

            ListEntry newEntry = new ListEntry(((ImageComboBoxItem)comboBoxA.SelectedItem).Tag.ToString(), ((ImageComboBoxItem)comboBoxA.SelectedItem).Text.ToString());
            String key = Convert.ToString(newEntry.Key);
            // The write happens inside one SetValue command scope over
            // FittingTools.Fittings.Sides. The change notification is sent only after that scope
            // has been disposed.
            using (CommonData.FacadeRoot.Command(AppFramework.GUIResource.Command.SetValue, FittingTools.Fittings.Sides, false))
            {
                _binauralStreamingB.SetBinauralStreamingEnabled(key);
                IpfgFittingLogging.FALogHelper.TraceCommand(this, "SelectedIndexChanged", null, "SetBinauralStreamingEnabled", key);
            }

            FittingTools.NotifyFittingChanged(this);
        }

        public void SetBinauralStreamingEnabled(bool enabled)
        {
            for (int i = 0; i < comboBoxA.Items.Count; i++)
            {
                // Picks the first item whose tag-equals-"On" test matches enabled, so false
                // selects the first item not tagged "On". If the control is initialized, the
                // resulting SelectedIndexChanged writes the value to the feature. If no item
                // matches, the selection is unchanged.
                if ((Convert.ToString(((ImageComboBoxItem)comboBoxA.Items[i]).Tag) == "On") == enabled)
                {
                    comboBoxA.SelectedIndex = i;
                    break;
                }
            }
        }

        #region LayLDirectUsage

        /// <summary>
        /// Refreshes the control.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            // The combo box back colour is reset to white only while the control is enabled; a
            // disabled control keeps its current colour.
            if (this.Enabled)
            {
                // Change back color of editboxes after refresh
                comboBoxA.BackColor = System.Drawing.Color.White;
            }
        }

        #endregion LayLDirectUsage
    }
}
