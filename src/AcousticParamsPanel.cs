/*
 * Builds a vertical stack of owner-drawn image combo boxes, one per acoustic coupling parameter,
 * and keeps them in step with an AcousticalCouplingParameters object. Init creates the boxes from
 * the combined parameter list and fills each one from the value range that AcousticParamsInfo
 * gives for the current selection. It then copies the stored values into the boxes and only
 * afterwards sets _valuesInitialized, which gates change handling and several getters. A user
 * selection refills the boxes that depend on it and raises ParamChanged. A valid coupling code
 * locks boxes and forces an AOV vent entry. UpdateParams writes the selections back and reports
 * whether anything differed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// A UserControl whose rows are ImageComboBox instances created at run time. Each box's Name is
	/// the parameter name, and all lookups and event dispatch go through that name.
	/// </summary>
	public class AcousticParamsPanel : UserControl
	{
        /// <summary>
        /// Tag of the synthetic vent item that stands for an acoustic optimized vent. SelectedVent,
        /// HasVentChanged and UpdateParams compare against it, so no real vent value may use this
        /// string.
        /// </summary>
        internal const string _aovSelected = "AOV_SELECTED";

        /// <summary>
        /// These match AcParamType names passed as paramType strings to InitComboBoxValues and
        /// IsParamDisabledByCouplingCode. _shellName is also the DomeShell tag meaning a shell;
        /// with it selected, the vent value comes from the Vent box instead.
        /// </summary>
        private const string _ventName = "Vent";
        private const string _receiverName = "Receiver";
        private const string _domeShellName = "DomeShell";
        private const string _shellName = "Shell";
        private const string _tubingName = "Tubing";

		private System.ComponentModel.Container components;

        /// <summary>
        /// Boxes in creation order. The box at index i sits at Y = i * _comboBoxYOffset, which
        /// GetHeight and ComboY rely on.
        /// </summary>
        private ArrayList _comboBoxes = new ArrayList();
        /// <summary>
        /// Keys are parameter names for both ear sides. Every key gets a row, so a parameter
        /// missing on this side still takes up a disabled row.
        /// </summary>
        private Dictionary<string, Side> _combinedParameters = new Dictionary<string, Side>();
        /// <summary>
        /// Read only when a box is added, so changing it later does not move existing boxes.
        /// </summary>
        private int _comboBoxYOffset = 26;

        /// <summary>
        /// Set only by SetParamsFromAcousticalCouplingCode with a valid code, and cleared when an
        /// invalid code follows. While it is non-null, the vent box holds a disabled AOV item and
        /// the coupling-locked boxes stay disabled.
        /// </summary>
        AcousticalCouplingCode _acousticalCouplingCode;
        AcousticParamsInfo _acParamsInfo;
        AcousticalCouplingParameters _acParams;

        /// <summary>
        /// False while Init fills the boxes. During that time selection events are ignored,
        /// SelectedVent reports Vent.NotAvailable, HaveParamsChanged is false, and the Is*Selected
        /// properties read _acParams instead of the boxes.
        /// </summary>
        bool _valuesInitialized = false;
        
		public AcousticParamsPanel()
		{
            // Lets the panel take a transparent BackColor, so the host's background shows between
            // the rows.
            SetStyle( ControlStyles.SupportsTransparentBackColor, true );

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		[DefaultValue( 24 )]
		[Category( "Appearance" )]
		[Description( "The Y-Offset between the ComboBoxes" )]
		public int ComboBoxYOffset
		{
			get
			{
				return _comboBoxYOffset;
			}
			set
			{
				if ( value != _comboBoxYOffset )
				{
					_comboBoxYOffset = value;
				}
			}
		}

        /// <summary>
        /// Must be called before the panel is used; every other member reads _acParams and
        /// _acParamsInfo. The order matters because value ranges depend on CurrentSelection
        /// (receiver, slim tube, shell). The receiver is chosen first, then DomeShell is refilled,
        /// then the remaining values are set.
        /// </summary>
        public void Init(AcousticParamsInfo acParamsInfo, AcousticalCouplingParameters acParams, string xUnitSize,
                            Dictionary<string, Side> paramListForBothSides)
        {
            _acParamsInfo = acParamsInfo;
            _acParams = acParams;
            _valuesInitialized = false;
            _combinedParameters = paramListForBothSides;

            // Fills every box against a still-empty selection with null curValue, so each box
            // starts at its range default or at its first item.
            InitComboBoxes();
            SelectedReceiver = _acParams.Receiver.ToString();
            // Refilled now that the receiver is selected, since the DomeShell range is computed
            // from CurrentSelection.
            InitParamValues(AcParamType.DomeShell, null);
            SelectedTube = _acParams.Tube.ToString();

            SelectedVent = _acParams.Vent.ToString();
            SelectedHook = _acParams.Hook.ToString();
            SelectedShell = _acParams.Shell.ToString();
            SelectedUnitSize = xUnitSize;

            // Refilling with null curValue reselects the vent range default and drops the vent set
            // above. That is why the vent is chosen again at the end.
            InitParamValues(AcParamType.Vent, null);
            _valuesInitialized = true;
            // Events count only from here on. This refill keeps each dependent box's current tag
            // when it is still in range.
            OnDomeShellChanged();
            
            // The AOV item exists only if InitComboBoxValues inserted it. If no item matches, the
            // setter leaves the Vent box as it was.
            if ( _acParams.AovSelected )
                SelectedVent = _aovSelected;
            else
                SelectedVent = _acParams.Vent.ToString();
        }

        /// <summary>
        /// Bottom edge of the comboBoxes-th box, with the count clamped to the number of boxes. For
        /// example, with offset 26 and a box height of 21, GetHeight(3) gives 2*26+21 = 73. A count
        /// of 0 or less gives 0.
        /// </summary>
        public int GetHeight(int comboBoxes)
        {
            int height = 0;
            int num = Math.Min(_comboBoxes.Count, comboBoxes) - 1;
            if (num > -1)
            {
                ImageComboBox combo = _comboBoxes[num] as ImageComboBox;
                height = combo.Location.Y + combo.Height;
            }
            return height;
        }

        /// <summary>
        /// Vertical centre of the box at a zero-based index. For example, index 2 with offset 26
        /// and height 21 gives 52 + 21/2 = 52 + 10 = 62 with integer division. An index out of
        /// range gives -1.
        /// </summary>
        public int ComboY(int comboBox)
        {
            if (comboBox >= 0 && comboBox < _comboBoxes.Count)
            {
                ImageComboBox combo = _comboBoxes[comboBox] as ImageComboBox;
                return combo.Top + combo.Height / 2;
            }
            return -1;
        }

        /// <summary>
        /// Writes the panel's selections into _acParams and returns true if any stored field
        /// changed. The vent block runs only when the vent text differs or the AOV state flips.
        /// When AOV is picked, the concrete vent is fetched from the current fitting for this side.
        /// If a shell has no coupling code, or a code with zero vent mass, a message is shown and
        /// false is returned before anything is written.
        /// </summary>
        public bool UpdateParams()
        {
            bool changed = false;
            string newVent = SelectedVent;
            double? newAovMass = null;
            // Stays 0 unless a shell AOV is computed. Every other path, including an unchanged
            // vent that skips the block, sets the stored coupling code to 0 further down.
            int newAcousticalCouplingCode = 0;

            if ( _acParams.Vent.ToString() != newVent || ((_acParams.AovSelected) && ( newVent != _aovSelected )) || 
                ((!_acParams.AovSelected) && ( newVent == _aovSelected )))
            {
                if (newVent == _aovSelected)
                {
                    // The category decides how the AOV vent is looked up. A stored DomeWithVent
                    // shell counts as shell with vent, Shell chosen in the DomeShell box counts as
                    // shell without vent, and anything else counts as a dome.
                    VentCategory ventCategory = VentCategory.Undefined;
                    if (_acParams.Shell == Shell.DomeWithVent)
                    {
                        // shell is with vent
                        ventCategory = VentCategory.ShellWithVent;
                    }
                    else if (GetSelectedValue(AcParamType.DomeShell, null) == _shellName)
                    {
                      // shell, but has no vent
                      ventCategory = VentCategory.ShellWithoutVent;
                    }
                    else
                    {
                        // dome with or without vent
                        ventCategory = VentCategory.Dome;
                    }

                    // A dome takes the fitting's optimized vent as is. Shell categories need the
                    // vent mass from the coupling code to pick a vent.
                    if (ventCategory == VentCategory.Dome)
                    {
                        newVent = CommonData.FacadeRoot.GetPatientNode().GetCurrentPatient().GetCurrentFitting(_acParamsInfo.Side).GetAcousticOptimizedVent().ToString();
                    }
                    else
                    {
                        if (_acousticalCouplingCode != null )
                        {
                            if (_acousticalCouplingCode.AcousticVentMass != 0)
                            {
                                newAovMass = _acousticalCouplingCode.AcousticVentMass;
                                // The unformatted code string is parsed as an integer, and that
                                // integer is what the stored params keep.
                                newAcousticalCouplingCode = int.Parse(_acousticalCouplingCode.GetUnformattedCode());
                                IFittingNode currentFitting = CommonData.FacadeRoot.GetPatientNode().GetCurrentPatient().GetCurrentFitting(_acParamsInfo.Side);
                                newVent = currentFitting.GetAcousticOptimizedVentForFittingAOV(ventCategory, (double)newAovMass).ToString();
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show(GuiStrings.GetString("AcParamType.AovAcousticalMass.InvalidCode"));
                                return false;
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(GuiStrings.GetString("AcParamType.AovAcousticalMass.InvalidCode"));
                            return false;
                        }
                    }

                    if (_acParams.AovSelected == false)
                    {
                        _acParams.AovSelected = true;
                        changed = true;
                    }
                }
                else
                {
                    // Leaving AOV also clears the stored mass, so HasBTEAovChanged stops seeing
                    // one.
                    if (_acParams.AovSelected == true)
                    {
                        _acParams.AovSelected = false;
                        _acParams.AovMass = null;
                        changed = true;
                    }
                }
            }
            // newVent is either the box value or, for AOV, the vent the fitting computed. So the
            // stored vent always holds a concrete vent, never the AOV tag.
            if (_acParams.Vent.ToString() != newVent)
            {
                _acParams.SetVent(newVent);
                changed = true;
            }

            if (newAcousticalCouplingCode != _acParams.AcousticalCouplingCode)
            {
                _acParams.AcousticalCouplingCode = newAcousticalCouplingCode;
                changed = true;
            }

            // The mass is only set here. It is cleared only when AOV is deselected above.
            if (newAovMass != null)
            {
                if (_acParams.AovMass == null)
                {
                    _acParams.AovMass = newAovMass;
                    changed = true;
                }
                else
                {
                    if (newAovMass != _acParams.AovMass)
                    {
                        _acParams.AovMass = newAovMass;
                        changed = true;
                    }
                }
            }

            string newHook = SelectedHook;
            if (_acParams.Hook.ToString() != newHook)
            {
                _acParams.SetHook(newHook);
                changed = true;
            }
            string newTube = SelectedTube;
            if (_acParams.Tube.ToString() != newTube)
            {
                _acParams.SetTube(newTube);
                changed = true;
            }
            string newShell = SelectedShell;
            // A null shell means there is no Shell box or no selection, and the stored shell is
            // kept. In the same way, a null or UnDefined receiver is never written.
            if (newShell != null && _acParams.Shell.ToString() != newShell)
            {
                _acParams.SetShell(newShell);
                changed = true;
            }
            string newReceiver = SelectedReceiver;
            if (newReceiver != null && newReceiver != Receiver.UnDefined.ToString() && _acParams.Receiver.ToString() != newReceiver)
            {
                _acParams.SetReceiver(newReceiver);
                changed = true;
            }

            return changed;
        }

        /// <summary>
        /// Compares the boxes with _acParams without writing anything. Unlike UpdateParams it does
        /// not resolve AOV vents, so HasVentChanged compares AOV state rather than vent text when
        /// AOV applies. The receiver check uses SelectedReceiver, which yields DetectionError when
        /// no receiver box or selection exists.
        /// </summary>
        [Browsable(false)]
        public bool HaveParamsChanged
        {
            get
            {
                if ( ! _valuesInitialized ) return false;
                return HasVentChanged() ||
                    _acParams.Hook.ToString() != SelectedHook ||
                    _acParams.Tube.ToString() != SelectedTube ||
                    _acParams.Receiver.ToString() != SelectedReceiver ||
                    HasBTEAovChanged() ||
                    (SelectedShell != null ? _acParams.Shell.ToString() != SelectedShell : false);
            }
        }

        /// <summary>
        /// Without a coupling code, any stored non-zero mass or non-zero code counts as a change;
        /// stored mass null and code 0 give false. With a code, a change is reported when the
        /// stored mass differs from the code's vent mass or the stored code differs from the parsed
        /// unformatted code. A null stored mass never equals the code's mass, so it counts as a
        /// change.
        /// </summary>
        private bool HasBTEAovChanged()
        {
            bool changed;
            if (_acousticalCouplingCode == null)
            {
                changed = ((_acParams.AovMass != null && _acParams.AovMass != 0) || _acParams.AcousticalCouplingCode != 0);
            }
            else
            {
              if (((_acParams.AovMass == _acousticalCouplingCode.AcousticVentMass ) == false )  ||
                  ( _acParams.AcousticalCouplingCode != int.Parse(_acousticalCouplingCode.GetUnformattedCode())))
              {
                  changed = true;
              }
              else
              {
                  changed = false;
              }
            }
            return changed;
        }

        /// <summary>
        /// If AOV is enabled and selected, only leaving the AOV item counts as a change. If it is
        /// enabled but not selected, picking AOV or a different vent counts. Otherwise this is a
        /// plain text comparison. The selected case ignores the vent text because the stored vent
        /// is the computed one, not the AOV tag.
        /// </summary>
        private bool HasVentChanged()
        {
            if (_acParams.AovEnabled && _acParams.AovSelected)
            {
                if (SelectedVent != _aovSelected)
                {
                    return true;
                }
                return false;
            }
            else if ((_acParams.AovEnabled) && (!_acParams.AovSelected))
            {
                if (SelectedVent == _aovSelected)
                {
                    return true;
                }
                else
                {
                    if (_acParams.Vent.ToString() == SelectedVent)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            else
            {
                if (_acParams.Vent.ToString() == SelectedVent)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Rows follow the dictionary's key enumeration order. A key absent from this side's
        /// GetParamList(true) gets a disabled placeholder box.
        /// </summary>
        private void InitComboBoxes()
        {
            foreach (string param in _combinedParameters.Keys)
            {
                if (_acParamsInfo.GetParamList(true).Contains(param))
                {
                    InitComboBox(param, true);
                }
                else
                {
                    InitComboBox(param, false);
                }
            }
        }

        /// <summary>
        /// Linear search by Name. Placeholder boxes are renamed in InitComboBox, so a parameter
        /// unavailable on this side returns null here.
        /// </summary>
        private ImageComboBox GetComboBox(AcParamType paramType)
        {
            foreach (ImageComboBox combo in _comboBoxes)
            {
                if (combo.Name == paramType.ToString())
                    return combo;
            }
            return null;
        }

        /// <summary>
        /// Returns the selected item's Tag, which is the raw value, not the display text. nullValue
        /// covers both a missing box and an empty selection.
        /// </summary>
        private string GetSelectedValue(AcParamType paramType, string nullValue)
        {
            ImageComboBox combo = GetComboBox(paramType);
            if (combo != null)
            {
                if (combo.SelectedItem != null)
                {
                    return ((ImageComboBoxItem)combo.SelectedItem).Tag.ToString();
                }
            }
            return nullValue;
        }

        private string GetTextFromCombo(AcParamType paramType, string nullValue)
        {
            ImageComboBox combo = GetComboBox(paramType);
            if (combo != null)
            {
                if (combo.Text != null)
                {
                    return combo.Text;
                }
            }
            return nullValue;
        }

        private int GetSelectedValueAsInteger(AcParamType paramType)
        {
            ImageComboBox combo = GetComboBox(paramType);
            string selected = "";
            if (combo != null)
            {
                if (combo.SelectedItem != null)
                {
                    selected = ((ImageComboBoxItem)combo.SelectedItem).Tag.ToString();
                }
            }
            try
            {
                return int.Parse(selected);
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// A valid code is stored and the boxes are locked to what it implies. For a stored
        /// DomeWithVent shell, the receiver follows the code's receiver subcode or else its earhook
        /// length (11 or 12 mm, or 13 mm), and DomeShell is forced to Shell. Otherwise slim tubing
        /// and Shell are forced. An invalid or null code changes something only if a code was held
        /// before: it drops the code and the AOV vent item, and refills the boxes that were locked.
        /// </summary>
        public void SetParamsFromAcousticalCouplingCode(AcousticalCouplingCode code, CouplingCodeState codeState)
        {
            if (code != null && codeState == CouplingCodeState.Valid)
            {
                _acousticalCouplingCode = code;
                if (_acParams.Shell == Shell.DomeWithVent)
                {
                    //---Receiver
                    if (code.ReceiverFromSubCode != Receiver.UnDefined)
                    {
                        SelectedReceiver = code.ReceiverFromSubCode.ToString();
                        GetComboBox(AcParamType.Receiver).Enabled = false;
                    }
                    else if (code.EarpieceSubCode == EarpieceCode.MicroOrEarhook11mm ||
                        code.EarpieceSubCode == EarpieceCode.MicroEarhook12mm)
                    {
                        SelectedReceiver = Receiver.Micro11or12SoftPatClipRed.ToString();
                        GetComboBox(AcParamType.Receiver).Enabled = false;
                    }
                    else if (code.EarpieceSubCode == EarpieceCode.MicroEarhook13mm)
                    {
                        SelectedReceiver = Receiver.Micro13SoftPatClipYellow.ToString();
                        GetComboBox(AcParamType.Receiver).Enabled = false;
                    }
                    else 
                    {
                        // Neither the subcode nor the earhook length names a receiver, so the user
                        // may pick one.
                        GetComboBox(AcParamType.Receiver).Enabled = true;
                    }

                    //--- DomeShell
                    GetComboBox(AcParamType.DomeShell).Enabled = false;
                    // Refilled with Shell as the value to keep. The code is already stored, so
                    // IsParamDisabledByCouplingCode keeps this box disabled after the refill.
                    InitComboBoxValues(GetComboBox(AcParamType.DomeShell), _shellName, AcParamType.DomeShell.ToString());
                    SetSelectedValue(AcParamType.DomeShell, _shellName);
                }
                else
                {
                    SelectedTube = Tubing.Slim.ToString();
                    GetComboBox(AcParamType.Tubing).Enabled = false;
                    SetSelectedValue(AcParamType.DomeShell, _shellName);
                    GetComboBox(AcParamType.DomeShell).Enabled = false;
                }
                ImageComboBox ventCombo = GetComboBox(AcParamType.Vent);
                // With _acousticalCouplingCode now set, InitComboBoxValues skips the value range
                // for the vent box and inserts a disabled, selected AOV entry.
                InitComboBoxValues(ventCombo, null, AcParamType.Vent.ToString());
            }
            else
            {
                if ( _acousticalCouplingCode != null )
                {
                    _acousticalCouplingCode = null;
                    ImageComboBox ventCombo = GetComboBox(AcParamType.Vent);
                    // The index is found inside the loop, but removal waits until after it.
                    // Removing from Items while enumerating them would break the enumerator.
                    int indexToRemove = -1;
                    foreach (ImageComboBoxItem item in ventCombo.Items)
                    {
                        if (item.Tag.ToString() == _aovSelected)
                        {
                            indexToRemove = ventCombo.Items.IndexOf(item);
                            break;
                        }
                    }
                    if (indexToRemove > -1)
                    {
                        ventCombo.Items.RemoveAt(indexToRemove);
                    }

                    if (_acParams.Shell == Shell.DomeWithVent)
                    {
                        //--- Receiver
                        ImageComboBox receiverCombo = GetComboBox(AcParamType.Receiver);
                        // Refilled with no value to keep, so each box returns to its range
                        // default. It is enabled again when it offers more than one item.
                        InitComboBoxValues(receiverCombo, null, AcParamType.Receiver.ToString());

                        //--- DomeShell
                        ImageComboBox domeShell = GetComboBox(AcParamType.DomeShell);
                        InitComboBoxValues(domeShell, null, AcParamType.DomeShell.ToString());
                    }
                    else
                    {
                        //---Tubing
                        ImageComboBox tubingCombo = GetComboBox(AcParamType.Tubing);
                        InitComboBoxValues(tubingCombo, null, AcParamType.Tubing.ToString());

                        //--- DomeShell
                        ImageComboBox domeShell = GetComboBox(AcParamType.DomeShell);
                        InitComboBoxValues(domeShell, null, AcParamType.DomeShell.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Selects every item whose Tag matches, so with duplicate tags the last match wins.
        /// Returns false for a missing box or no match; the Selected* setters use that to fall back
        /// to another box.
        /// </summary>
        private bool SetSelectedValue(AcParamType paramType, string value)
        {
            bool found = false;
            ImageComboBox combo = GetComboBox(paramType);
            if (combo != null)
            {
                foreach (ImageComboBoxItem item in combo.Items)
                {
                    if (item.Tag.ToString() == value)
                    {
                        combo.SelectedItem = item;
                        found = true;
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// The DomeShell box holds either a dome, whose tag is then the vent value, or Shell, in
        /// which case the vent comes from the Vent box. For example, DomeShell = Shell with the AOV
        /// item in Vent gives the AOV tag. A missing or empty DomeShell box also reads the Vent
        /// box.
        /// </summary>
        [Browsable(false)]
        public string SelectedVent
        {
            get
            {
                if ( ! _valuesInitialized )
                    return Vent.NotAvailable.ToString();

                if (IsShellSelected || GetSelectedValue(AcParamType.DomeShell, null) == null)
                {
                    return GetSelectedValue(AcParamType.Vent, null);
                }
                else
                {
                    return GetSelectedValue(AcParamType.DomeShell, null);
                }
            }
            set
            {
                // Tries the value as a dome first. If no dome item has that tag, Shell is selected
                // and the value goes to the Vent box.
                bool ok = SetSelectedValue(AcParamType.DomeShell, value);

                if (!ok)
                {
                    SetSelectedValue(AcParamType.DomeShell, _shellName);
                    SetSelectedValue(AcParamType.Vent, value);
                }
            }
        }

        /// <summary>
        /// Horn and Tubing both map to the stored Tube value, whichever box exists or has a
        /// selection. Horn is tried first, and Tube.NotAvailable is returned when neither has a
        /// selection.
        /// </summary>
        private string SelectedTube
        {
            get
            {
                string val = GetSelectedValue(AcParamType.Horn, null);
                if (val == null)
                {
                    val = GetSelectedValue(AcParamType.Tubing, Tube.NotAvailable.ToString());
                }
                return val;
            }
            set
            {
                bool ok = SetSelectedValue(AcParamType.Horn, value);
                if (!ok)
                {
                    SetSelectedValue(AcParamType.Tubing, value);
                }
            }
        }

        /// <summary>
        /// Before initialization the boxes may be half filled, so the stored tube is checked for
        /// SlimVent. Afterwards only the Tubing box's Slim item counts.
        /// </summary>
        [Browsable(false)]
        public bool IsSlimTubeSelected
        {
            get
            {
                if (_valuesInitialized)
                {
                    string selectedtube = GetSelectedValue(AcParamType.Tubing, null);
                    return selectedtube == Tubing.Slim.ToString();
                }
                else
                    return _acParams.Tube == Tube.SlimVent;
            }
        }

        /// <summary>
        /// A missing DomeShell box or an empty selection counts as shell. This matches
        /// SelectedVent, which reads the Vent box in that case.
        /// </summary>
        [Browsable(false)]
        public bool IsShellSelected
        {
            get
            {
                if ( _valuesInitialized )
                {
                    string selectedShell = GetSelectedValue( AcParamType.DomeShell, null );
                    return selectedShell == _shellName || selectedShell == null;
                }
                else
                    return _acParamsInfo.GetIsShellSelected( _acParams.Vent );
            }
        }

        /// <summary>
        /// After initialization this checks the Vent box for the AOV item. Before it, the stored
        /// AovSelected flag is returned.
        /// </summary>
        [Browsable(false)]
        public bool IsAOVSelected
        {
            get
            {
                if ( _valuesInitialized )
                {
                    string selectedVent = GetSelectedValue( AcParamType.Vent, null );
                    return selectedVent == _aovSelected;
                }
                else
                    return _acParams.AovSelected;
            }
        }

        /// <summary>
        /// With no hook selection, slim tubing implies Hook.NotApplicable and anything else gives
        /// NotAvailable. The setter mirrors this: a NotApplicable value that matches no hook item
        /// selects slim tubing instead.
        /// </summary>
        [Browsable( false )]
        private string SelectedHook
        {
            get
            {
                string val = GetSelectedValue( AcParamType.Hook, null );
                if ( val == null )
                {
                    if (IsSlimTubeSelected)
                    {
                        val = Hook.NotApplicable.ToString();
                    }
                    else
                    {
                        val = Hook.NotAvailable.ToString();
                    }
                }
                return val;
            }
            set
            {
                bool ok = SetSelectedValue( AcParamType.Hook, value );
                if ( !ok )
                {
                    if ( value == Hook.NotApplicable.ToString() )
                    {
                        SetSelectedValue( AcParamType.Tubing, Tubing.Slim.ToString() );
                    }
                }
            }
        }

        /// <summary>
        /// Null when there is no Shell box or no selection. UpdateParams and HaveParamsChanged
        /// treat that as "keep the stored shell".
        /// </summary>
        private string SelectedShell
        {
            get
            {
                string val = GetSelectedValue(AcParamType.Shell, null);
                return val;
            }
            set
            {
                SetSelectedValue(AcParamType.Shell, value);
            }
        }

        /// <summary>
        /// Box tags are UnitSize names, while the outside form is the enum's numeric byte value as
        /// a string. A tag whose enum value is 3 is returned as "3", and a missing box gives the
        /// numeric value of None. The setter maps empty or unparsable input to None.
        /// </summary>
        [Browsable(false)]
        public string SelectedUnitSize
        {
            get
            {
                string unitSizeString = GetSelectedValue( AcParamType.UnitSize, UnitSize.None.ToString() );
                return ( (byte)Enum.Parse( typeof(UnitSize), unitSizeString ) ).ToString() ;
            }
            set
            {
                UnitSize unitSize = UnitSize.None;
                if ( value != string.Empty )
                {
                    try
                    {
                        unitSize = (UnitSize)byte.Parse( value );
                    }
                    catch (Exception) 
                    {
                        unitSize = UnitSize.None;
                    }
                }
                SetSelectedValue( AcParamType.UnitSize, unitSize.ToString() );
            }
        }

        /// <summary>
        /// Returns DetectionError when no receiver box or selection exists. The setter leaves the
        /// box unchanged if no item matches.
        /// </summary>
        [Browsable(false)]
        public string SelectedReceiver
        {
            get
            {
                return GetSelectedValue(AcParamType.Receiver, Receiver.DetectionError.ToString());
            }
            set
            {
                SetSelectedValue(AcParamType.Receiver, value);
            }
        }

        /// <summary>
        /// Snapshot passed to GetValueRange so that ranges reflect the current slim-tube, shell and
        /// receiver choice. A missing or unparsable receiver stays DetectionError, because parse
        /// failures are swallowed.
        /// </summary>
        CurrentSelectionInfo CurrentSelection
        {
            get
            {
                Receiver curRec = Receiver.DetectionError;
                string selRec = GetSelectedValue( AcParamType.Receiver, null );
                if ( selRec != null ) 
                {
                    try
                    {
                        curRec = (Receiver)Enum.Parse( typeof(Receiver), selRec );
                    }
                    catch
                    {
                    }
                }

                return new CurrentSelectionInfo( IsSlimTubeSelected, IsShellSelected, curRec );
            }
        }

        /// <summary>
        /// Every box gets a one-image list, and only proposed items use image 0 (the target icon).
        /// Disabled boxes are renamed and get no change handler, so GetComboBox skips them and
        /// GetAcParamType never parses that name.
        /// </summary>
        private void InitComboBox( string paramType, bool enabled )
        {
            ImageComboBox combo = AddComboBox( paramType );

            ImageList imageList1 = new ImageList();
            imageList1.Images.Add( ToolBarImageSet16.GetImage( ToolBarImageSet16.Target ) );
            combo.ImageList = imageList1;

            if ( enabled )
            {
                InitComboBoxValues( combo, null, paramType );
                combo.SelectedIndexChanged += new EventHandler( combo_SelectedIndexChanged );
            }
            else
            {
                combo.Enabled = false;
                combo.Name = "paramNotAvailable";
            }
            combo.SetAutoDropDownWidth();
        }

        /// <summary>
        /// Rebuilds the box's items from the value range for the current selection. It reselects
        /// curValue if present, else the range default, else the first item. Each item's Tag holds
        /// the raw value and its text comes from GetStringValue. Layout and drawing are suspended
        /// during the rebuild.
        /// </summary>
        private void InitComboBoxValues( ImageComboBox comboBox, string curValue, string paramType )
        {
            this.SuspendLayout();
            comboBox.BeginUpdate();
            comboBox.Items.Clear();

            string receiver = GetSelectedValue( AcParamType.Receiver, null );

            // comboBox.Name is the parameter name here, because only enabled, named boxes reach
            // this method.
            IEnumValueRange valueRange = _acParamsInfo.GetValueRange( comboBox.Name, CurrentSelection );

            // The value range is used unless this is the vent box while a coupling code is held.
            // In that case only the disabled AOV item is shown.
            if (paramType != _ventName || ((paramType == _ventName) && (_acousticalCouplingCode == null)))
            {
                foreach (string val in valueRange.Values)
                {
                    // DetectionError is never offered as a receiver choice.
                    if (paramType != _receiverName || val != Receiver.DetectionError.ToString())
                    {
                        bool proposed = IsProposed(valueRange.DefaultValue, val, paramType);

                        EarpieceCode earpieceCode = EarpieceCode.NotAvailable;
                        if (_acousticalCouplingCode != null)
                        {
                            earpieceCode = _acousticalCouplingCode.EarpieceFromSubCode;
                        }
                        ImageComboBoxItem item = new ImageComboBoxItem(_acParamsInfo.GetStringValue(comboBox.Name, val, IsSlimTubeSelected, receiver, earpieceCode),
                            proposed ? 0 : -1, proposed);

                        // Vent items are inserted at the front, so they appear in reverse range
                        // order; a range A,B,C lists C,B,A. The item just inserted is always at
                        // index 0, which the tag assignment below relies on. Other items are
                        // appended and tagged at the index Add returns.
                        int addedIndex = 0;
                        if (paramType == _ventName)
                        {
                            if (_acousticalCouplingCode == null)
                            {
                                comboBox.Items.Insert(addedIndex, item);
                            }
                        }
                        else if (paramType != _receiverName || val != Receiver.DetectionError.ToString())
                        {
                            addedIndex = comboBox.Items.Add(item);
                        }

                        ((ImageComboBoxItem)comboBox.Items[addedIndex]).Tag = val;
                        if (val == curValue)
                        {
                            comboBox.SelectedIndex = addedIndex;
                        }
                    }
                }
            }
            else
            {
                // code for aov in grey 
                ImageComboBoxItem aovItem = new ImageComboBoxItem(GuiStrings.GetString("AOV"),
                    0, true);
                comboBox.Items.Insert(0, aovItem);
                ((ImageComboBoxItem)comboBox.Items[0]).Tag = _aovSelected;
                comboBox.SelectedIndex = 0;
                comboBox.Enabled = false;
            }

            // The AOV entry is offered at the top for styles other than Power and Mini, when AOV
            // is enabled or already selected.
            if (_acParamsInfo.HiSelectionInfo.Style != Style.Power &&
                _acParamsInfo.HiSelectionInfo.Style != Style.Mini &&
                paramType == _ventName)
            {
                if (_acParams.AovEnabled || _acParams.AovSelected)
                {
                    ImageComboBoxItem aovItem = new ImageComboBoxItem(GuiStrings.GetString("AOV"),
                        0, true);
                    comboBox.Items.Insert(0, aovItem);
                    ((ImageComboBoxItem)comboBox.Items[0]).Tag = _aovSelected;
                }
            }

            // Fallback selection: the last item whose tag equals the range default, else the first
            // item. An empty default skips straight to the first item.
            if (comboBox.Items.Count > 0 && comboBox.SelectedIndex == -1)
            {
                if (valueRange.DefaultValue != string.Empty)
                {
                    for (int i = 0, max = comboBox.Items.Count; i < max; ++i)
                    {
                        if ((((ImageComboBoxItem)comboBox.Items[i]).Tag as string) == valueRange.DefaultValue)
                        {
                            comboBox.SelectedIndex = i;
                        }
                    }
                }
                if (comboBox.SelectedIndex == -1)
                {
                    comboBox.SelectedIndex = 0;
                }
            }
            // A box with one item is disabled since there is nothing to choose. Under a coupling
            // code, the locked parameters stay disabled whatever their item count.
            if (_acousticalCouplingCode != null)
            {
                if (IsParamDisabledByCouplingCode(paramType))
                {
                    comboBox.Enabled = false;
                }
                else
                {
                    comboBox.Enabled = comboBox.Items.Count > 1;
                }
            }
            else
            {
                comboBox.Enabled = comboBox.Items.Count > 1;
            }
            comboBox.EndUpdate();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The receiver stays editable only when the code's receiver subcode is the generic value.
        /// Tubing, dome/shell, shell and vent are always locked. Other parameters are never locked
        /// by a code.
        /// </summary>
        private bool IsParamDisabledByCouplingCode(string paramType)
        {
            if (_acousticalCouplingCode != null)
            {
                switch (paramType)
                {
                    case _receiverName:
                        if (_acousticalCouplingCode.ReceiverSubCode == ReceiverCode.GenericValue) return false;
                        return true;
                    case _tubingName:
                    case _domeShellName:
                    case _shellName:
                    case _ventName:
                        return true;
                }
            }
            return false;
        }

        private bool IsFittingBasedAovEnabledforHi()
        {
            if (_acParamsInfo.IsAovAvailableInFitting())
            {
                if ((_acParams.Shell == Shell.DomeWithVent && GetSelectedValue(AcParamType.DomeShell, null) == _shellName) ||
                    (_acParams.Shell == Shell.DomeWithoutVent &&
                    (GetSelectedValue(AcParamType.DomeShell, null) == _shellName || GetSelectedValue(AcParamType.DomeShell, null) == "Slim_tulip") && 
                    IsSlimTubeSelected))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Marks the range default as proposed, with two exceptions. Vent proposals are suppressed
        /// whenever AOV is enabled or selected, and receivers are proposed by
        /// _acParams.ProposedReceiver instead of the range default.
        /// </summary>
        bool IsProposed(string defaultValue, string val, string paramType)
        {
            bool proposed = val == defaultValue;
            if (paramType == _ventName)
            {
                if (_acParams.AovSelected || _acParams.AovEnabled)
                {
                    proposed = false;
                }
            }

            if (paramType == _receiverName)
            {
              proposed = (val == _acParams.ProposedReceiver.ToString());
            }
            return proposed;
        }

        /// <summary>
        /// Does nothing when the box is absent. The drop-down width is recomputed because item
        /// texts change with the selection.
        /// </summary>
        private void InitParamValues(AcParamType paramType, string curValue)
        {
            ImageComboBox combo = GetComboBox(paramType);
            if (combo != null)
            {
                InitComboBoxValues(combo, curValue, paramType.ToString());
                combo.SetAutoDropDownWidth();
            }
        }

        /// <summary>
        /// Only the dome/shell range depends on the tubing, so only that box is refilled, keeping
        /// its current tag.
        /// </summary>
        private void OnTubingChanged()
        {
            InitParamValues(AcParamType.DomeShell, GetSelectedValue(AcParamType.DomeShell, null));
        }

        /// <summary>
        /// The dome/shell choice changes which vent, hook, horn, unit size and shell values apply.
        /// Each box is refilled keeping its current tag where that tag is still in range.
        /// </summary>
        private void OnDomeShellChanged()
        {
            InitParamValues(AcParamType.Vent, GetSelectedValue(AcParamType.Vent, null));
            InitParamValues(AcParamType.Hook, GetSelectedValue(AcParamType.Hook, null));
            InitParamValues(AcParamType.Horn, GetSelectedValue(AcParamType.Horn, null));
            InitParamValues(AcParamType.UnitSize, GetSelectedValue(AcParamType.UnitSize, null));
            InitParamValues(AcParamType.Shell, GetSelectedValue(AcParamType.Shell, null));
        }

        /// <summary>
        /// DomeShell is refilled first because the later ranges read IsShellSelected through
        /// CurrentSelection.
        /// </summary>
        private void OnReceiverChanged()
        {
            InitParamValues(AcParamType.DomeShell, GetSelectedValue(AcParamType.DomeShell, null));
            InitParamValues(AcParamType.Vent, GetSelectedValue(AcParamType.Vent, null));
            InitParamValues(AcParamType.Hook, GetSelectedValue(AcParamType.Hook, null));
            InitParamValues(AcParamType.Horn, GetSelectedValue(AcParamType.Horn, null));
            InitParamValues(AcParamType.UnitSize, GetSelectedValue(AcParamType.UnitSize, null));
            InitParamValues(AcParamType.Shell, GetSelectedValue(AcParamType.Shell, null));
        }

        private void OnVentChanged()
        {
        }

        /// <summary>
        /// Ignored until Init finishes. Setting SelectedIndex during a refill raises
        /// SelectedIndexChanged on enabled boxes, so one refill can cascade through here.
        /// ParamChanged is raised after the dependent boxes are refilled.
        /// </summary>
        private void combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_valuesInitialized)
            {
                ImageComboBox combo = sender as ImageComboBox;
                if (combo != null)
                {
                    if (combo.Name == AcParamType.Tubing.ToString())
                    {
                        OnTubingChanged();
                    }
                    else if (combo.Name == AcParamType.DomeShell.ToString())
                    {
                        OnDomeShellChanged();
                    }
                    else if (combo.Name == AcParamType.Receiver.ToString())
                    {
                        OnReceiverChanged();
                    }
                    else if (combo.Name == AcParamType.Vent.ToString())
                    {
                        OnVentChanged();
                    }
                    OnParamChanged(sender, new ParamChangedEventArgs(GetAcParamType(combo), _acParamsInfo.Side));
                }
            }
        }

        /// <summary>
        /// Only named boxes have this handler attached, so the name always parses to an
        /// AcParamType.
        /// </summary>
        private AcParamType GetAcParamType(ImageComboBox combo)
        {
            return (AcParamType)Enum.Parse(typeof(AcParamType), combo.Name);
        }

        /// <summary>
        /// Position and tab order come from the count before adding: box n (zero-based) lands at y
        /// = n * offset with TabIndex n+1. Each call also resets the panel's name and size to the
        /// same values as InitializeComponent.
        /// </summary>
        private ImageComboBox AddComboBox(string paramType)
        {
            ImageComboBox combo = new ImageComboBox();
            ((System.ComponentModel.ISupportInitialize)(combo)).BeginInit();
            combo.DrawMode = DrawMode.OwnerDrawFixed;
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.ItemHeight = 15;
            combo.Location = new System.Drawing.Point(0, _comboBoxes.Count * _comboBoxYOffset );
            combo.Name = paramType;
            combo.Size = new System.Drawing.Size(136, 21);
            combo.TabIndex = _comboBoxes.Count + 1;
            this.Controls.Add(combo);
            this.Name = "AcousticParamsPanel";
            this.Size = new System.Drawing.Size(152, 152);
            ((System.ComponentModel.ISupportInitialize)(combo)).EndInit();

            _comboBoxes.Add(combo);

            return combo;
        }

        /// <summary>
        /// Removing a new delegate instance works because delegate removal matches by target and
        /// method. The boxes stay in Controls and are disposed with the panel.
        /// </summary>
        private void CleanUp()
        {
            foreach (ImageComboBox combo in _comboBoxes)
            {
                combo.SelectedIndexChanged -= new EventHandler(combo_SelectedIndexChanged);
            }
            _comboBoxes.Clear();
        }

		/// <summary>
		/// CleanUp runs only on explicit disposal, before the base class disposes the child
		/// controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                CleanUp();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
		}

        /// <summary>
        /// Raised with the changed box as sender and with the parameter type and side.
        /// </summary>
        public event ParamChangedEventHandler ParamChanged;
        private void OnParamChanged(object sender, ParamChangedEventArgs args)
        {
            if (ParamChanged != null)
            {
                ParamChanged(sender, args);
            }
        }

		/// <summary>
		/// Sets the same name and size that AddComboBox reapplies on every new box.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "AcousticParamsPanel";
            this.Size = new System.Drawing.Size( 152, 152 );
		}

        /// <summary>
        /// Returns acoustic parameters selection info.
        /// </summary>
        /// <returns>ArrayList</returns>
        public ArrayList GetParamSelection()
        {
            // A flat list of alternating entries: a box name with a trailing colon, then the
            // selected tag or " -". For example, two boxes give four entries such as "Receiver:",
            // the receiver tag, "Vent:", " -". Placeholder boxes appear under the name
            // paramNotAvailable.
            ArrayList paramSelection = new ArrayList();
            foreach (ImageComboBox comboBox in _comboBoxes)
            {
                paramSelection.Add(comboBox.Name + ":");
                if (comboBox.SelectedItem != null)
                {
                    paramSelection.Add(((ImageComboBoxItem)comboBox.SelectedItem).Tag.ToString());
                }
                else
                {
                    paramSelection.Add(" -");
                }
            }
            return paramSelection;
        }
	}
}
