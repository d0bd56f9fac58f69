/*
 * Answers the questions a receiver-details view asks about the acoustic coupling of one side:
 * which parameter types to show, what value range each offers, and which picture and display text
 * fit a chosen value. It also proposes a vent for the side. Most answers come from the coupling
 * parameters of the wrapped selection info. Vent proposals go to the fitting formula node through
 * a two-slot, per-side category array, and display texts go through GuiStrings. A
 * CurrentSelectionInfo holds the user's tube, shell and receiver choice and is turned into a
 * VentCategory before ranges or proposals are computed. Supported hooks are fetched on first use
 * and cached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Wraps one side and its selection info; the constructor checks nothing, and most members read
	/// _hiInfo without a null check, so they throw when IsValid is false. SupportedHooks falls back
	/// to an empty range in that case.
	/// </summary>
	public class AcousticParamsInfo
	{
		/// <summary>
		/// Marker value with two uses: GetDomeShells adds it as a single range entry, and
		/// GetStringValue replaces it with a more specific shell name before the text lookup.
		/// </summary>
		private const string _shellString = "Shell";
		private const string _earmoldString = "Earmold";
		private const string _slimTipString = "SlimTip";
		/// <summary>
		/// These values become the suffix of a GuiStrings key in GetStringValue, for example
		/// Vent.slimtip_or_cshell, so they have to match the keys in the string table.
		/// </summary>
		private const string _slimTipOrcShellString = "slimtip_or_cshell";
		private const string _xShellOrCShellString = "xshell_or_cshell";
		private const string _cShellString = "cShell";
		private const string _xShellString = "xShell";

		/// <summary>
		/// Picture file names returned by GetPictureName; the left or right variant is picked from
		/// _side.
		/// </summary>
		private const string _pictureDomeClosed = "dome_closed.jpg";
		private const string _pictureDomeOpen = "dome_open.jpg";
		private const string _pictureDomePower = "dome_power.jpg";
		private const string _pictureEarmoldLeft = "ear_mold_left.jpg";
		private const string _pictureEarmoldRight = "ear_mold_right.jpg";
		private const string _pictureShellPowerLeft = "shell_power_left.jpg";
		private const string _pictureShellPowerRight = "shell_power_right.jpg";
		private const string _pictureCTipLeft = "c_tip_left.jpg";
		private const string _pictureCTipRight = "c_tip_right.jpg";
		private const string _pictureCShellSlimTipRight = "c_shell_slimtip_R.jpg";
		private const string _pictureCShellSlimTipLeft = "c_shell_slimtip_L.jpg";
		private const string _pictureCShellRight = "c_shell_R.jpg";
		private const string _pictureCShellLeft = "c_shell_L.jpg";
		private const string _picturexRecCShellRight = "xRec_c_shell_R.jpg";
		private const string _picturexRecCShellLeft = "xRec_c_shell_L.jpg";

		private readonly Side _side;
		private readonly IHiSelectionInfo _hiInfo;
		/// <summary>
		/// Filled on first access by SupportedHooks; null means not computed yet.
		/// </summary>
		private IEnumValueRange _supportedHooks;

		public AcousticParamsInfo(Side side, IHiSelectionInfo hiInfo)
		{
			_side = side;
			_hiInfo = hiInfo;
		}

        /// <summary>
        /// Returns the wrapped HiSelectionInfo
        /// </summary>
        public IHiSelectionInfo HiSelectionInfo
        {
            get { return _hiInfo; }
        }

		/// <summary>
		/// Only checks that a selection info was supplied; it says nothing about the coupling
		/// parameters inside it.
		/// </summary>
		public bool IsValid
		{
			get { return (_hiInfo != null); }
		}

		/// <summary>
		/// returns the side corresponding to this info
		/// </summary>
		public Side Side { get { return _side; } }

		/// <summary>
		/// Returns a list of enum type strings that can be shown in the receiver details.
		/// </summary>
		/// <param name="extended">If true param types that can't be shown in basic mode are returned.</param>
		/// <returns></returns>
		public ArrayList GetParamList(bool extended)
		{
			// Keeps each type that ShowParamType allows and that the level flag permits, returning
			// the type names as strings.
			ArrayList list = new ArrayList();
            foreach (KeyValuePair<AcParamType, bool> pair in GetAllPossibleParams())
			{
				if (ShowParamType(pair.Key))
				{
					// Equivalent to extended || !pair.Value. Basic types (flag false) are always
					// kept, and advanced ones only in extended mode. Example: Hook with extended
					// false gives true == false (false) || !true (false), so Hook is skipped even
					// when ShowParamType allows it.
					if ((pair.Value == extended) || (!pair.Value))
					{
						list.Add(pair.Key.ToString());
					}
				}
			}
			return list;
        }

        /// <summary>
        /// Gets all possible acoustic coupling parameters with a bool to mark if they are advanced for the level.
        /// </summary>
        /// <returns></returns>
        public static Dictionary<AcParamType, bool> GetAllPossibleParams()
        {
            // Builds a new dictionary on every call, so a caller that changes it does not affect
            // others; Receiver, Tubing, DomeShell and Vent are basic, the other four are advanced.
            return new Dictionary<AcParamType, bool> {
                { AcParamType.Receiver, false },
                { AcParamType.Tubing, false },
                { AcParamType.DomeShell, false },
                { AcParamType.Vent, false },
                { AcParamType.Hook, true },
                { AcParamType.Horn, true },
                { AcParamType.Shell, true },
                { AcParamType.UnitSize, true }};
        }

		/// <summary>
		/// Turns the user's current choice into a vent category, then asks the fitting formula for
		/// this side's proposal.
		/// </summary>
		public string GetProposedVent(CurrentSelectionInfo selection)
		{
			return GetProposedVent(GetVentCategory(selection));
		}

		/// <summary>
		/// Vent names are checked first: power, open and closed dome vents map to a dome picture
		/// whatever the style or side. Otherwise an Edinburgh-like GUI option always gives the
		/// power shell, and after that the instrument style decides. Any style other than ITC or
		/// HdBte gives an empty name.
		/// </summary>
		public string GetPictureName(string vent, string selectedReceiver, EarpieceCode earPieceCode)
		{
			if (vent == Vent.V03.ToString() || vent == Vent.M1c.ToString() ||
				vent == Vent.UVL.ToString())
			{
				return _pictureDomePower;
			}
			else if (vent == Vent.Open.ToString() || vent == Vent.VL1.ToString() ||
				vent == Vent.OP1.ToString())
			{
				return _pictureDomeOpen;
			}
			else if (vent == Vent.M2.ToString() || vent == Vent.X2.ToString() ||
				vent == Vent.Cap.ToString())
			{
				return _pictureDomeClosed;
			}

			if (GuiOption.IsEdinburghLike)
			{
				if (_side == Side.Left)
				{
					return _pictureShellPowerLeft;
				}
				else
				{
					return _pictureShellPowerRight;
				}
			}

			if (_hiInfo.Style == Style.ITC)
			{
				// An explicit earpiece code takes priority over the family rules. A code that is
				// none of the three handled below falls through to the c-tip picture at the end of
				// the ITC branch.
				if (earPieceCode != EarpieceCode.None) //this is only available in special cases!!!
				{
					if (earPieceCode == EarpieceCode.CShell)
					{
						if (_side == Side.Left)
						{
							return _pictureCShellLeft;
						}
						else
						{
							return _pictureCShellRight;
						}
					}
					else if (earPieceCode == EarpieceCode.XShell)
					{
						if (_side == Side.Left)
						{
							return _pictureShellPowerLeft;
						}
						else
						{
							return _pictureShellPowerRight;
						}
					}
					else if (earPieceCode == EarpieceCode.SlimTipS || earPieceCode == EarpieceCode.SlimTipL)
					{
						if (_side == Side.Left)
						{
							return _pictureCTipLeft;
						}
						else
						{
							return _pictureCTipRight;
						}
					}
				}
				else
				{
					// With no earpiece code, SmartRIC shows the c-shell with slim tip. WHS-like
					// families show the plain c-shell only with the Power receiver, and the
					// c-shell with slim tip otherwise. Other families fall through to the c-tip
					// picture.
					if (_hiInfo.Family == FamilyInfo.SmartRIC)
					{
						if (_side == Side.Left)
						{
							return _pictureCShellSlimTipLeft;
						}
						else
						{
							return _pictureCShellSlimTipRight;
						}
					}
					else if (GuiOption.GetIsAudeoWHSLike(_hiInfo))
					{
						if (selectedReceiver == Receiver.Power.ToString())
						{
							if (_side == Side.Left)
							{
								return _pictureCShellLeft;
							}
							else
							{
								return _pictureCShellRight;
							}
						}
						else
						{
							if (_side == Side.Left)
							{
								return _pictureCShellSlimTipLeft;
							}
							else
							{
								return _pictureCShellSlimTipRight;
							}
						}
					}
				}

				if (_side == Side.Left)
				{
					return _pictureCTipLeft;
				}
				else
				{
					return _pictureCTipRight;
				}
			}
			else if (_hiInfo.Style == Style.HdBte)
			{
				// AOV_SELECTED is checked before IsSlimVent, because IsSlimVent parses the string
				// with Enum.Parse, which throws for any name that is not a Vent member.
				if (vent == "AOV_SELECTED")
				{
					if (_side == Side.Left)
					{
						return _pictureCTipLeft;
					}
					else
					{
						return _pictureCTipRight;
					}
				}
				else if (IsSlimVent(vent))
				{
					if (_side == Side.Left)
					{
						return _pictureCTipLeft;
					}
					else
					{
						return _pictureCTipRight;
					}
				}

				// HdBte vents that are not slim get the earmold picture.
				if (_side == Side.Left)
				{
					return _pictureEarmoldLeft;
				}
				else
				{
					return _pictureEarmoldRight;
				}
			}

			return "";
		}

		/// <summary>
		/// Builds the localized display text for one parameter value. UnitSize asks GuiOption for a
		/// length text and falls back to the no-selection text when that is empty. Tubing uses the
		/// side-aware tubing lookup. Every other type looks up GetEnumString(paramType) + "." +
		/// val, so Horn with value v reads key Tube.v, and DomeShell with a vent name reads Vent
		/// plus that name.
		/// </summary>
		public string GetStringValue(string paramType, string val, bool isSlim,
			string selectedReceiver, EarpieceCode earPieceCode)
		{
			string shortTaggedParamString;
            if (paramType == AcParamType.UnitSize.ToString())
			{
				shortTaggedParamString = GuiOption.GetUnitLengthString(_side, _hiInfo, val);
				if (shortTaggedParamString == string.Empty)
				{
					shortTaggedParamString = GuiStrings.GetString("Text.NoSelection");
				}
			}
			else if (paramType == AcParamType.DomeShell.ToString())
			{
				// Only the Shell marker entry from GetDomeShells is rewritten; real vent names go
				// to the key lookup unchanged.
				if (val == _shellString)
				{
					// Stays false when a code is set but is not one of the three handled ones, so
					// the family rules below still pick a name.
					bool earpieceCodeUsed = false;
					if (earPieceCode != EarpieceCode.None)
					{
						if (earPieceCode == EarpieceCode.CShell)
						{
							val = _cShellString;
							earpieceCodeUsed = true;
						}
						else if (earPieceCode == EarpieceCode.XShell)
						{
							val = _xShellString;
							earpieceCodeUsed = true;
						}
						else if (earPieceCode == EarpieceCode.SlimTipS || earPieceCode == EarpieceCode.SlimTipL)
						{
							val = _slimTipString;
							earpieceCodeUsed = true;
						}
					}
					if (!earpieceCodeUsed || earPieceCode == EarpieceCode.None)
					{
						if (_hiInfo.Style == Style.ITC)
						{
							// ITC families decide the combined shell name. A listed Audeo family
							// that is not WHS-like keeps val as Shell, giving key Vent.Shell, and
							// any family not listed becomes SlimTip.
							switch (_hiInfo.Family)
							{
								case FamilyInfo.AudeoV:
									val = _xShellOrCShellString;
									break;
								case FamilyInfo.SmartRIC:
									val = _slimTipOrcShellString;
									break;
								case FamilyInfo.AudeoBoxer:
								case FamilyInfo.AudeoS:
								case FamilyInfo.AudeoSSmart:
								case FamilyInfo.AudeoSMini:
								case FamilyInfo.AudeoSIX:
								case FamilyInfo.AudeoSSmartIX:
									if (GuiOption.GetIsAudeoWHSLike(_hiInfo))
									{
										// The Standard receiver allows a slim tip or c-shell; any
										// other receiver value gives x-shell or c-shell.
										if (selectedReceiver == Receiver.Standard.ToString())
										{
											val = _slimTipOrcShellString;
										}
										else
										{
											val = _xShellOrCShellString;
										}
									}
									break;
								default:
									val = _slimTipString;
									break;

							}
						}
						else if (_hiInfo.Style == Style.HdBte)
						{
							// For HdBte, the caller's isSlim flag picks slim tip versus earmold;
							// other styles keep val as Shell.
							if (isSlim)
							{
								val = _slimTipString;
							}
							else
							{
								val = _earmoldString;
							}
						}
					}
				}
				shortTaggedParamString = GuiStrings.GetString(GetEnumString(paramType) + "." + val);
			}
			else if (paramType == AcParamType.Tubing.ToString())
			{
				// Tubing texts depend on the side, so the side-aware lookup is used instead of the
				// plain GetString.
				shortTaggedParamString = GuiStrings.GetTubingString(Side, GetEnumString(paramType) + "." + val);
			}
			else
			{
				shortTaggedParamString = GuiStrings.GetString(GetEnumString(paramType) + "." + val);
			}

			return shortTaggedParamString;
		}

		/// <summary>
		/// Needs both a supporting style (ITC or HdBte) and the AOV feature on the selection info.
		/// </summary>
		public bool IsAovAvailableInFitting()
		{
			return (_hiInfo.Style == Style.ITC ||
				_hiInfo.Style == Style.HdBte) && _hiInfo.HasFeature(SelectionFeatureInfo.AOV);
		}

		/// <summary>
		/// The first call stores the result, including the empty fallback for a null _hiInfo, and
		/// later calls return the same object.
		/// </summary>
		private IEnumValueRange SupportedHooks
		{
			get
			{
				if (_supportedHooks == null)
				{
					if (_hiInfo != null)
					{
						_supportedHooks = FittingTools.GetSupportedHooks(_side, _hiInfo.AcousticalCouplingParametersInfo.Hooks);
					}
					else
					{
						_supportedHooks = new EnumValueRange();
					}
				}
				return _supportedHooks;
			}
		}

		/// <summary>
		/// paramString has to be an AcParamType name, or Enum.Parse throws ArgumentException. The
		/// vent category is worked out once from the selection and passed to the category-aware
		/// getters. Any type without a matching case, or whose condition fails, returns the empty
		/// range created at the start.
		/// </summary>
		public IEnumValueRange GetValueRange(string paramString, CurrentSelectionInfo selection)
		{
			IEnumValueRange range = new EnumValueRange();
            AcParamType paramType = (AcParamType)Enum.Parse(typeof(AcParamType), paramString);
			VentCategory category = GetVentCategory(selection);

			switch (paramType)
			{
				case AcParamType.Tubing:
					range = GetTubes();
					break;

				case AcParamType.DomeShell:
					range = GetDomeShells(category);
					break;

				case AcParamType.Vent:
					// Vents are listed on their own only when a shell is selected or when the
					// DomeShell parameter is hidden; otherwise vents are reached through the
					// DomeShell range.
					if (selection.IsShell || !ShowParamType(AcParamType.DomeShell))
					{
						range = GetVents(category);
					}
					break;

				case AcParamType.Hook:
					range = GetHooks(category);
					break;

				case AcParamType.Horn:
					range = GetHorns(category);
					break;

				case AcParamType.Shell:
					range = GetShells();
					break;

				case AcParamType.UnitSize:
					// Unit sizes apply only to a slim tube selection or to an instrument with the
					// SlimUnit feature.
					if (selection.IsSlimTube || _hiInfo.HasFeature(SelectionFeatureInfo.SlimUnit))
					{
						range = GetUnitSizes(category);
					}
					break;

                case AcParamType.Receiver:
                    range = GetReceivers();
                    break;
			}
			return range;
		}

		public bool GetIsAovSlimVent(Vent vent)
		{
			// Static classification; it does not check which vents this side actually offers.
			return VentClassification.IsVentInSortedVentCategory(vent, VentCategory.AovSlim);
		}

        public bool GetIsAovXRecVent(Vent vent)
        {
            return VentClassification.IsVentInSortedVentCategory(vent, VentCategory.AovXRec);
        }

		public bool GetIsShellSelected(Vent vent)
		{
			// Unlike the two checks above, this one uses the vents available in this selection
			// info, limited to the Shell category.
			VentClassification classifications = new VentClassification(_hiInfo.AcousticalCouplingParametersInfo.Vents);
			EnumValueRange vents = new EnumValueRange(classifications.GetSortedVentValueRange(VentCategory.Shell));
			return vents.IsInRange(vent.ToString());
		}

		/// <summary>
		/// Returns true if the the parameter should be shown in the gui because there are
		/// more than one options to select.
		/// </summary>
		/// <param name="paramType">the parameter to check</param>
		/// <returns></returns>
		public bool ShowParamType(AcParamType paramType)
		{
			// Most cases show a parameter unless its range holds exactly one value that is the n
			// member. For example, Tubes = {n} hides Tubing, while Tubes = {n, Slim} or {Slim}
			// shows it.
			bool show = false;
			switch (paramType)
			{
				case AcParamType.Tubing:
					show =  _hiInfo.AcousticalCouplingParametersInfo.Tubes.Values.Count != 1
							|| !_hiInfo.AcousticalCouplingParametersInfo.Tubes.IsInRange(Tube.n.ToString());
					break;
				case AcParamType.DomeShell:
					// DomeShell is also shown whenever the xRec or Det shell is available, even
					// without a choice of hooks.
					show =  _hiInfo.AcousticalCouplingParametersInfo.Shells.IsInRange(Shell.xRec.ToString())
							|| _hiInfo.AcousticalCouplingParametersInfo.Hooks.Values.Count != 1
							|| !_hiInfo.AcousticalCouplingParametersInfo.Tubes.IsInRange(Hook.n.ToString())
							|| _hiInfo.AcousticalCouplingParametersInfo.Shells.IsInRange(Shell.Det.ToString());
					break;
				case AcParamType.Vent:
					// RIC style never shows Vent, whatever vents are available.
					show =  _hiInfo.Style != Style.RIC
							&& (_hiInfo.AcousticalCouplingParametersInfo.Vents.Values.Count != 1
								|| !_hiInfo.AcousticalCouplingParametersInfo.Vents.IsInRange(Vent.n.ToString()));
					break;
				case AcParamType.Hook:
					show =  _hiInfo.AcousticalCouplingParametersInfo.Hooks.Values.Count != 1
							|| !_hiInfo.AcousticalCouplingParametersInfo.Tubes.IsInRange(Hook.n.ToString());
					break;
				case AcParamType.Horn:
					show =  _hiInfo.AcousticalCouplingParametersInfo.Tubes.Values.Count != 1
							|| !_hiInfo.AcousticalCouplingParametersInfo.Tubes.IsInRange(Tube.n.ToString());
					break;
				case AcParamType.Shell: //this is currently an extended only feature
                   // Shell can only be shown when one of the three ChinookConfig version checks
                   // passes; otherwise show stays false.
                   if (ZalleRo.AppFramework.Utils.ChinookConfig.IsDevelopmentVersion() ||
					    ZalleRo.AppFramework.Utils.ChinookConfig.IsLabVersion() ||
                        ZalleRo.AppFramework.Utils.ChinookConfig.IsProGoVersion())
					{
						show = _hiInfo.AcousticalCouplingParametersInfo.Shells.Values.Count != 1
							   || !_hiInfo.AcousticalCouplingParametersInfo.Tubes.IsInRange(Shell.n.ToString());
					}
					break;
				case AcParamType.UnitSize: //this is currently an extended only feature
					// UnitSize is hidden whenever a receiver is user-selectable, so UnitSize and
					// Receiver are never shown together.
					show =  (_hiInfo.HasFeature(SelectionFeatureInfo.SlimUnit)
							|| (FittingTools.IsHookValueAvailable(_side, Hook.LockIn2)
							&& _hiInfo.AcousticalCouplingParametersInfo.Tubes.IsInRange(Tube.Slim.ToString())))
							&& !HasUserSelectableReceiver();
					break;
				case AcParamType.Receiver:
					show = HasUserSelectableReceiver();
					break;
			}
			return show;
		}

		/// <summary>
		/// Check if a receiver is selectable by the user.
		/// </summary>
		/// <returns>True if the current fitting has more than one receiver option but is not selected by the factory tuning</returns>
		private bool HasUserSelectableReceiver()
		{
            // Needs more than one receiver and a current fitting for this side whose receiver was
            // not already chosen by factory tuning.
            return _hiInfo.AcousticalCouplingParametersInfo.Receivers.Values.Count > 1 && !FittingUtils.CurrentFitting[_side].IsReceiverSelectedByFactoryTuning();
		}

		private static string GetEnumString(string paramType)
		{
            // Maps a parameter type to its string-table prefix: DomeShell and Vent share Vent,
            // Horn uses Tube, and the rest use their own name. Unknown names throw in Enum.Parse.
            AcParamType type = (AcParamType)Enum.Parse(typeof(AcParamType), paramType);
			switch (type)
			{
				case AcParamType.DomeShell:
				case AcParamType.Vent:
					return "Vent";

				case AcParamType.Horn:
					return "Tube";

				default:
					return paramType;
			}
		}

		private IEnumValueRange GetTubes()
		{
			EnumValueRange range = new EnumValueRange();
			// A tube list that is exactly {n} gives an empty range.
			if (_hiInfo.AcousticalCouplingParametersInfo.Tubes.Values.Count != 1
				|| !_hiInfo.AcousticalCouplingParametersInfo.Tubes.IsInRange(Tube.n.ToString()))
			{
				// Standard is offered when at least one supported hook exists other than a lone
				// LockIn2. Example: hooks {LockIn2} plus the Slim tube give only Slim, and hooks
				// {A, LockIn2} give both.
				if (SupportedHooks.Values.Count > 0 && ((SupportedHooks.Values.Count != 1) || !SupportedHooks.IsInRange(Hook.LockIn2.ToString())))
				{
					range.Add(Tubing.Standard.ToString(), (byte)0);
				}
				// Slim needs both LockIn2 available for the side and the Slim tube in range.
				if (FittingTools.IsHookValueAvailable(_side, Hook.LockIn2)
					&& _hiInfo.AcousticalCouplingParametersInfo.Tubes.IsInRange(Tube.Slim.ToString()))
				{
					range.Add(Tubing.Slim.ToString(), (byte)1);
				}
			}
			return range;
		}

		private IEnumValueRange GetVents(VentCategory category)
		{
			// Shell is always added, so shell vents are listed along with the selection's own
			// category.
			category |= VentCategory.Shell;

            VentClassification classifications = new VentClassification(_hiInfo.AcousticalCouplingParametersInfo.Vents);
            EnumValueRange range = new EnumValueRange(classifications.GetSortedVentValueRange(category));
            IFittingFormulaNode node = CommonData.FacadeRoot.GetFittingFormulaNode();
            // The formula takes one category per side, indexed by the Side value; only this side's
            // slot is set and read, so (int)_side has to be 0 or 1 for the two-slot array.
            VentCategory[] dummy = new VentCategory[2];
            dummy[(int)_side] = category;
            // The proposal becomes the range default, so the view can preselect it.
            range.DefaultValue = node.GetProposedVent(FittingUtils.CurrentPatient, dummy)[(int)_side].ToString();

			return range;
		}

		private IEnumValueRange GetDomeShells(VentCategory category)
		{
			// First lists the vents of the selection's category plus Vent. When any exist, the
			// formula's proposal for that category becomes the default.
			VentCategory tmpCategory = (category | VentCategory.Vent);
			VentClassification classifications = new VentClassification(_hiInfo.AcousticalCouplingParametersInfo.Vents);
			EnumValueRange range = new EnumValueRange(classifications.GetSortedVentValueRange(tmpCategory));
			if (range.Values.Count > 0)
			{
                IFittingFormulaNode node = CommonData.FacadeRoot.GetFittingFormulaNode();
                VentCategory[] dummy = new VentCategory[2];
                dummy[(int)_side] = tmpCategory;
                range.DefaultValue = node.GetProposedVent(FittingUtils.CurrentPatient, dummy)[(int)_side].ToString();
			}
			// If the category plus Shell has any vents, one Shell entry with code 255 is added
			// instead of listing each shell vent; GetStringValue later turns it into a specific
			// shell name.
			tmpCategory = (category | VentCategory.Shell);
			if (classifications.GetSortedVentValueRange(tmpCategory).Values.Count > 0)
			{
				range.Add(_shellString, 255);
			}
			return range;
		}

		private IEnumValueRange GetHooks(VentCategory category)
		{
            IEnumValueRange range;
            // Slim categories get no hooks. Otherwise LockIn2 is removed, because GetTubes uses it
            // as the condition for the Slim tubing option.
            if ((category & VentCategory.Slim) == 0)
            {
                range = new EnumValueRange(SupportedHooks, typeof(Hook));
                range.Remove(Hook.LockIn2.ToString());
            }
            else
            {
                range = new EnumValueRange();
            }
            return range;
        }

		private IEnumValueRange GetHorns(VentCategory category)
		{
			// Horns only apply to non-slim categories; the Slim tube is removed because it belongs
			// to the Tubing parameter.
			if ((category & VentCategory.Slim) == 0)
			{
				EnumValueRange range = new EnumValueRange(_hiInfo.AcousticalCouplingParametersInfo.Tubes,
					typeof(Tube));
					if (range.IsInRange((Tube.Slim).ToString()))
					{
						range.Remove(Tube.Slim.ToString());
					}
					return range;
			}
            return new EnumValueRange();
		}

		private static IEnumValueRange GetUnitSizes(VentCategory category)
		{
			EnumValueRange range = new EnumValueRange();
			// Either the Slim or the Thin bit enables the full UnitSize list; each name is added
			// with its numeric value cast to a byte.
			if ((category & VentCategory.Slim) != 0 || (category & VentCategory.Thin) != 0)
			{
				foreach (string name in Enum.GetNames(typeof(UnitSize)))
				{
					range.Add(name, (Byte)Enum.Parse(typeof(UnitSize), name));
				}
			}
            return range;
        }

        private static IEnumValueRange GetAcousticalCouplingCodes()
        {
            EnumValueRange range = new EnumValueRange();

            range.Add("", (Byte)Vent.n);
            range.Add(GuiStrings.GetString("AcParamType.AovAcousticalCouplingCode.EnterCode"), (Byte)Vent.n);

            return range;
        }

        private IEnumValueRange GetShells()
		{
			// Returns the selection's shell range as it is, without the filtering other getters
			// apply.
			return _hiInfo.AcousticalCouplingParametersInfo.Shells;
		}

        private IEnumValueRange GetReceivers()
        {
            return _hiInfo.AcousticalCouplingParametersInfo.Receivers;
        }

		private bool IsXRec
		{
			get
			{
				// True only when xRec is the one and only shell available.
				return (_hiInfo.AcousticalCouplingParametersInfo.Shells.IsInRange("" + Shell.xRec)
					&& _hiInfo.AcousticalCouplingParametersInfo.Shells.Values.Count == 1);
			}
		}

		private static bool IsSlimVent(string vent)
		{
            // Receiver.Invalid is passed so the result depends on the vent alone; only the Slim
            // bit of the category is tested.
            Vent tmpVent = (Vent)Enum.Parse(typeof(Vent), vent);
			return ((VentClassification.GetVentCategory(
				tmpVent, Receiver.Invalid) & VentCategory.Slim) != 0);
		}

		private VentCategory GetVentCategory(CurrentSelectionInfo selection)
		{
            // Combines slim tube, xRec-only shell, RIC style and receiver into the category used
            // for ranges and proposals.
            return VentClassification.GetVentCategory(selection.IsSlimTube, IsXRec, _hiInfo.Style == Style.RIC, selection.Receiver);
		}

		/// <summary>
		/// Proposes a vent depending on the accoustical coupling and the category
		/// </summary>
		/// <param name="category">indicated that only vents of a specified category should be considered</param>
		/// <returns>the string of the proposed vent of the given category for the selected acousstic coupling</returns>
		private string GetProposedVent(VentCategory category)
		{
            // Same one-side request to the formula as in GetVents: only this side's slot is set
            // and read.
            IFittingFormulaNode node = CommonData.FacadeRoot.GetFittingFormulaNode();
            VentCategory[] dummy = new VentCategory[2];
            dummy[(int)_side] = category;
            return node.GetProposedVent(FittingUtils.CurrentPatient, dummy)[(int)_side].ToString();
		}

		public string GetProposedVentWithoutAOV(CurrentSelectionInfo selection)
		{
			// Adds Shell like GetVents does, then calls the formula's WithoutAOV variant instead
			// of GetProposedVent.
			VentCategory category = (GetVentCategory(selection) | VentCategory.Shell);

            IFittingFormulaNode node = CommonData.FacadeRoot.GetFittingFormulaNode();
            VentCategory[] dummy = new VentCategory[2];
            dummy[(int)_side] = category;
            return node.GetProposedVentWithoutAOV(FittingUtils.CurrentPatient, dummy)[(int)_side].ToString();
		}
	}
}
