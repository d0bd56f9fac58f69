/*
 * Provides application-wide static state and entry points for the fitting UI. It covers access to
 * the platform facade and its nodes, launcher and version checks, transducer type selection, the
 * save workflow, instrument selection, shell colours and pictures, and remote-control code
 * activation. One private instance is created when the type loads; it subscribes to patient
 * changes and is the sender for the static events. Saving centres on QueryAndSave, which flushes
 * the current form, shows the save dialog, then writes to the instruments, syncs accessories,
 * writes the database and transfer data, and raises the saved notifications and a screen update.
 * SaveBehavior and SavingLock are shared static flags that steer and guard that path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Security.Principal;
using System.Collections.Specialized;

using ZalleRo;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework.CustomResources;
using ZalleRo.AppFramework.Utils;

using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Resources;
using ZalleRo.Resources;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.FittingApp.Fentanix;
using ZalleRo.FittingApp.Fentanix.Reporting;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Callers use the static members; the private instance exists only for the patient-change
	/// subscription and as the sender of the static events.
	/// </summary>
	public class CommonData
	{
		#region static event receivers for the SelectedHiChanging event

		/// <summary>
		/// Raised by SetCurrentHiProductIDs before anything is changed; a handler that sets
		/// Canceled on the event args makes that call return false with no change made.
		/// </summary>
		public static event SelectedHiEventHandler SelectedHiChanging;

		#endregion

		#region static event receivers for the AcousticParamsChanged event

		/// <summary>
		/// Raised by RefreshHiSelection after a product ID change or migration; it has no per-side
		/// data, so subscribers must re-read the current selection themselves.
		/// </summary>
		public static event EventHandler SelectedHIChanged;
		public static event SideEventHandler AcousticParamsChanged;
		/// <summary>
		/// Raised near the end of QueryAndSave when the dialog returned OK and the instrument step
		/// did not abort; the args carry the Save result.
		/// </summary>
		public static event SaveEventHandler Saved;
		public static event SelectedHiPictureEventHandler SelectedHiPictureChanging;
		public static event SelectedShellColorEventHandler SelectedShellColorChanged;
		#endregion

		#region singleton stuff

		/// <summary>
		/// Created during static initialisation, so the patient-change handler is registered as
		/// soon as any member of the class is first touched.
		/// </summary>
		private static CommonData instance = new CommonData();

		private CommonData()
		{
			// Hooks patient changes so that the stored transducer overrides and the session
			// accessories never carry over from one patient to the next.
			ClientTools.SelectedPatientChanged += ClientTools_SelectedPatientChanged;
		}

		private static CommonData Instance
		{
			get { return instance; }
		}

		#endregion

		#region TDU - Tailored Default Usage

		/// <summary>
		/// Starts as true; it is only read and written through CanLogCommand.
		/// </summary>
		private static bool canLogCommand = true;

		/// <summary>
		/// A one-shot switch for the next Save call: every branch of Save puts it back to Normal
		/// before doing anything else.
		/// </summary>
		private static SaveBehavior _saveBehavior = SaveBehavior.Normal;
		private static Side openPopupSide = Side.NotSet;
		/// <summary>
		/// Set by callers, then read and cleared by HasUnsavedData, where it can suppress the
		/// unsaved-data result under a Noah launcher.
		/// </summary>
		private static bool _bGotLegacyHIs = false;

		/// <summary>
		/// A single shared collection; the property returns this same instance, so callers mutate
		/// it in place.
		/// </summary>
		private static StringCollection _WindAndWeatherDisplayedList = new StringCollection();
		/// <summary>
		/// Transducer chosen while the fitting formula is DSL5; only DSL5 transducer types are
		/// stored here, anything else resets it to NotDefined.
		/// </summary>
		private static TransducerType _DSL5TransducerType = TransducerType.NotDefined;
		/// <summary>
		/// Transducer chosen for non-DSL5 types; CurrentTransducerType falls back to it when the
		/// DSL5 slot is empty.
		/// </summary>
		private static TransducerType _TransducerType = TransducerType.NotDefined;

		private static LegacyPfgHandler _legacyPfgHandler = null;

		#endregion

		#region large variables

		public static StringCollection WindAndWeatherDisplayedList { get { return _WindAndWeatherDisplayedList; } }
		#endregion

		private static ComponentManagement.IComponent facadeInstance = null;

		#region business stuff


		public static AppFramework.IComponentManager ComponentManager
		{
			get
			{
				return AppFramework.ComponentManager.TheManager;
			}
		}

		/// <summary>
		/// Resolved lazily through the component manager on first access and cached in
		/// facadeInstance for all later calls.
		/// </summary>
		private static ComponentManagement.IComponent FacadeInstance
		{
			get
			{
				if (null == facadeInstance)
				{
					facadeInstance = (ComponentManagement.IComponent)ComponentManager.GetComponent("Facade", "Facade", null, true);
				} // if

				return facadeInstance;
			} // get
		} // FacadeInstance

		public static IFacadeRoot FacadeRoot
		{
			// The interface is looked up on the cached component on every access, so callers can
			// read FacadeRoot freely instead of keeping a reference.
			get { return (IFacadeRoot)FacadeInstance.GetInterface("ZalleRo.AppPlatform.Facade.IFacadeRoot"); }
		}

		public static IHistoryNode HistoryNode
		{
			get
			{
				return FacadeRoot.GetHistoryNode();
			}
		}

		public static ICommandNode CommandNode
		{
			get
			{
				return HistoryNode.GetCommandNode();
			}
		}

		public static IRecalcNode RecalcNode
		{
			get
			{
				// Unlike the facade-based nodes above, this goes through the current patient, so
				// it needs a selected patient.
				return FittingUtils.CurrentPatient.GetRecalcNode();
			}
		}

		public static IAccessoryManagerNode AccessoryManagerNode
		{
			get
			{
				return FittingUtils.FacadeRoot.GetAccessoryManagerNode();
			}
		} // AccessoryManagerNode

		#endregion

		#region Launcher Stuff

		public static bool IsWizard
		{
			get
			{
				// Each link of the chain is null-checked, so this returns false rather than
				// throwing before the main frame or its container manager exists.
				return MainFrame.Instance != null && MainFrame.Instance.ContainerManager != null && MainFrame.Instance.ContainerManager.ContainerType == ContainerTypes.WizardContainer;
			}
		}

		public static ChinookLauncherType LauncherType
		{
			get
			{
				// Read from the context node's environment on every call; IsNoah2, IsNoah3 and the
				// version properties all go through here.
				return CommonData.FacadeRoot.GetContextNode().GetEnvironment().LauncherType;
			}
		}

		public static bool IsNoah
		{
			get
			{
				return IsNoah2 || IsNoah3;
			}
		}

		public static bool IsNoah2
		{
			get
			{
				return LauncherType == ChinookLauncherType.Noah2;
			}
		}

		public static bool IsNoah3
		{
			get
			{
				return LauncherType == ChinookLauncherType.Noah3;
			}
		}

		/// <summary>
		/// Requires a Noah3 launcher and a version array whose major part is exactly 3: {3,5} or
		/// {3,7} give true, while {3,4} or a later major such as {4,0} give false.
		/// </summary>
		public static bool IsAtLeastNoah35
		{
			get
			{
				if (IsNoah3)
				{
					// Copied to a local so the facade is queried only once for this check.
					short[] version = NoahVersion;
					return (version != null && version.Length > 1 && version[0] == 3 && version[1] >= 5);
				}
				else
				{
					return false;
				}
			}
		}

		public static short[] NoahVersion
		{
			get
			{
				// Outside Noah launchers no request is made and the result is null, so callers
				// must handle null.
				if (IsNoah)
				{
					NoahInfoRequestArgs arg = new NoahInfoRequestArgs();
					// The request object is filled in by the context node; its NoahVersion is read
					// back after the call returns.
					FacadeRoot.GetContextNode().NoahInfoRequest(arg);
					return arg.NoahVersion;
				}
				return null;
			}
		}

		public static string NoahVersionString
		{
			get
			{
				// Stays empty outside Noah launchers.
				string versionString = "";
				if (IsNoah)
				{
					// Joins up to the first three parts with dots, e.g. {3,5,1} becomes "3.5.1";
					// note that NoahVersion is re-read from the facade on each use inside the
					// loop.
					for (int i = 0; i < NoahVersion.Length && i < 3; i++)
					{
						versionString += NoahVersion[i].ToString();
						if (i < 2)
						{
							versionString += ".";
						}
					}
				}
				return versionString;
			}
		}

		internal static LegacyPfgHandler LPfgHandler
		{
			get { return _legacyPfgHandler; }
			set { _legacyPfgHandler = value; }
		}

		#endregion

		#region GUI Configuration

		/// <summary>
		/// Index of the values being edited in FASystemSettings' pairs: [0] holds the stored value,
		/// [1] the one chosen in the system setup.
		/// </summary>
		public static int SelectedAttribute
		{
			get { return 1; }
		}

		public static bool IsProductRegistered
		{
			get
			{
				// True when this distribution cannot register at all, or when the last registered
				// version equals the current short version; a version change therefore makes it
				// false again until registration is redone.
				return !CanRegisterProduct ||
						GuiConfig.LastRegisteredProductVersion == ProductInfo.GetShortVersion();
			}
		}

		public static bool CanRegisterProduct
		{
			get
			{
				return ChinookConfig.IsStandardDistributor();
			}
		}

		#endregion

		public static void CheckBetaVersionWarning()
		{
			// Only beta builds show the warning; it is a modal box that blocks until dismissed.
			if (ProductInfo.IsBetaVersion)
			{
				MsgBox.Show(GuiStrings.GetString("Text.BetaVersionWarning"), ProductInfo.GetProduct(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		} // CheckBetaVersionWarning

		#region properties

		public static bool CanLogCommand
		{
			get { return canLogCommand; }
			set { canLogCommand = value; }
		}

		public static bool AnyPatientSelected
		{
			get { return ClientTools.HasPatientSelected; }
		}

		public static uint NumberOfPatients
		{
			get { return ClientTools.NumberOfPatients; }
		}

		public static IHiSelectionInfo[] CurrentHiSelectionInfo
		{
			get
			{
				// Index 0 holds the left side and index 1 the right side, matching how the Side
				// values are used as array indices throughout this class.
				return new IHiSelectionInfo[] { FittingUtils.GetCurrentHiSelectionInfo(Side.Left), FittingUtils.GetCurrentHiSelectionInfo(Side.Right) };
			}
			set
			{
				// Assigning applies both sides with no workflow context and without the colour
				// update that detection would trigger.
				SetCurrentHiSelectionInfo(null, Side.Both, value);
			}

		}

		public static bool IsFittingFormulaDSL5
		{
			get
			{
				return FittingUtils.SelectedFittingFormula.Equals(FormulaID.DSL5);
			}
		}

		public static TransducerType CurrentTransducerType
		{
			get
			{
				// The instrument node flags a transducer change; the stored overrides are then
				// discarded and the flag cleared, so the audiogram or preference fallbacks below
				// take over.
				if (true == FittingUtils.CurrentPatient.GetCurrentHiNode().TransDucerChanged)
				{
					ResetTransducerTypes();
					FittingUtils.CurrentPatient.GetCurrentHiNode().TransDucerChanged = false;
				}

				TransducerType CurrentTransDucerType = TransducerType.NotDefined;
				TransducerType DSL5CurrentTransDucerType = TransducerType.NotDefined;
				Audiogram audiogram = null;

				// Takes the transducer of the first side whose audiogram has air-conduction data;
				// that side's value is used only when no override is stored.
				foreach (Side side in Side.Sides)
				{
					audiogram = FittingUtils.CurrentPatient.GetDiagnostics(side).Audiogram;
					if (audiogram.AC != null)
					{
						DSL5CurrentTransDucerType = audiogram.AC.Conditions.TransDucer;
						break;
					}
				}

				// With DSL5 the DSL5 slot wins and the general slot is the fallback; with any
				// other formula only the general slot is consulted.
				if (CommonData.IsFittingFormulaDSL5)
				{
					CurrentTransDucerType = _DSL5TransducerType;
					if (CurrentTransDucerType == TransducerType.NotDefined)
					{
						CurrentTransDucerType = _TransducerType;
					}
				} // if fittingFormula is DSL5
				else
				{
					CurrentTransDucerType = _TransducerType;
				} // else

				// Final fallback order: audiogram transducer, then the measurement-method
				// preference. Example: non-DSL5 formula, no override, left AC measured with
				// InsertPhone gives InsertPhone; with no AC on either side the preference value is
				// returned.
				if (CurrentTransDucerType == TransducerType.NotDefined)
				{
					if (DSL5CurrentTransDucerType == TransducerType.NotDefined)
					{
						CurrentTransDucerType = DefaultTransducerType;
					}
					else
					{
						CurrentTransDucerType = DSL5CurrentTransDucerType;
					} // else
				} // if (CurrentTransDucerType == TransducerType.NotDefined)
				return CurrentTransDucerType;
			}
			set
			{
				// Under DSL5 the DSL5 slot takes a DSL5 type or is cleared to NotDefined for any
				// other value.
				if (CommonData.IsFittingFormulaDSL5)
				{
					if (IsDSL5TransDucerType(value))
					{
						_DSL5TransducerType = value;
					} // if the new set value is DSL5
					else
					{
						_DSL5TransducerType = TransducerType.NotDefined;
					} // else
				} // if fittingFormula is DSL5
				// Regardless of formula, only non-DSL5 types reach the general slot. Example:
				// setting InsertPhone while the formula is not DSL5 changes neither field.
				if (false == IsDSL5TransDucerType(value))
				{
					_TransducerType = value;
				}
			} // set
		} // CurrentTransducerType

		/// <summary>
		/// Clears both overrides so the getter falls back to the audiogram or the preference.
		/// </summary>
		public static void ResetTransducerTypes()
		{
			_DSL5TransducerType = TransducerType.NotDefined;
			_TransducerType = TransducerType.NotDefined;
		} // ResetTransducerTypes

		/// <summary>
		/// Also drops the cached session accessories so they are read anew for the new patient.
		/// </summary>
		private static void ClientTools_SelectedPatientChanged(object sender, EventArgs e)
		{
			ResetTransducerTypes();
			AccessoriesHelper.SessionsPatientAccessories = null;
		} // ClientTools_SelectedPatientChanged

		public static TransducerType DefaultTransducerType
		{
			get
			{
				// The preference holds the enum member name as a string.
				string pref = FacadeRoot.GetPreferencesNode().GetFittingPreferences().GetEnumPreference(PreferenceIdMeasurement.AudiogramMeasurementMethod).Value;

				// Parsing ignores case; a string that names no TransducerType member makes
				// Enum.Parse throw.
				return (TransducerType)Enum.Parse(typeof(TransducerType), pref, true);
			} // get
		} // DefaultTransducerType

		public static bool IsTransDucerTypeSupported(TransducerType transducer)
		{
			// The displayable list depends on whether the current formula is DSL5, so the same
			// transducer can be supported under one formula and not the other.
			if (GuiOption.GetDisplayableTransducerTypes(IsFittingFormulaDSL5).Contains(transducer) == false)
			{
				return false;
			} // if transducerType is not supported

			return true;
		}

		/// <summary>
		/// Returns true if the TransDucerType is a DSL5-TransducerType.
		/// </summary>
		private static bool IsDSL5TransDucerType(TransducerType transducer)
		{
			switch (transducer)
			{
				case TransducerType.InsertPhone:
				case TransducerType.Finnish:
				case TransducerType.DanishInsertPhone:
				case TransducerType.DanishSupraAural:
					return true;

				default:
					return false;
			} // switch
		} // IsDSL5TransDucerType

		public static SaveBehavior SaveBehavior
		{
			get { return _saveBehavior; }
			set { _saveBehavior = value; }
		}

		public static bool GotLegacyHIs
		{
			get { return _bGotLegacyHIs; }
			set { _bGotLegacyHIs = value; }
		}

		#endregion

		#region Save

		//------------------------ Save-Prozess BEGIN
		public class SavingLock : IDisposable
		{
			public SavingLock()
			{
				IsLocked = true;
			}
			public void Dispose()
			{
				IsLocked = false;
			}
			public static SavingLock Lock()
			{
				return new SavingLock();
			}
			public static bool IsLocked { get; private set; }
		}

		public static bool HasUnsavedData()
		{
			return HasUnsavedData(true, true, true, false);
		}

		public static bool HasUnsavedData(bool wfdCheckForReboot)
		{
			return HasUnsavedData(true, true, true, wfdCheckForReboot);
		}

		public static bool HasUnsavedData(bool checkDb, bool checkHIs, bool checkAccessories)
		{
			return HasUnsavedData(checkDb, checkHIs, checkAccessories, false);
		}

		/// <summary>
		/// Flushes pending UI edits, then asks the patient which parts need saving and filters them
		/// by the check flags. The reboot test is used only when nothing else is unsaved and the
		/// caller asks for it.
		/// </summary>
		public static bool HasUnsavedData(bool checkDb, bool checkHIs, bool checkAccessories, bool wfdCheckForReboot)
		{
			// With no patient there is nothing to save.
			if (FittingUtils.CurrentPatient == null)
			{
				return false;
			} // if

			// Pushes the visible form's edits into the data model first so QuerySave sees them; a
			// failure is only logged and the check goes on with the data as it is.
			try
			{
				MainFormManager.Instance.CurrentForm.UpdateData();
			}
			catch (Exception ex)
			{
				ExceptionMsgBuilder.LogExceptionMessage("CurrentForm.UpdateData error", ex);
			} // catch

			// True when at least one side has a current fitting.
			bool anyChanged = FittingUtils.CurrentPatient.GetCurrentFitting(Side.Left) != null ||
				FittingUtils.CurrentPatient.GetCurrentFitting(Side.Right) != null;
			// Under a Noah launcher with legacy instruments loaded and no fitting on either side,
			// changes are not reported as unsaved.
			bool hiOk = !IsNoah || !GotLegacyHIs || anyChanged;
			// Cleared on every call that gets past the patient check, so the legacy condition
			// applies at most once.
			GotLegacyHIs = false;
			Save saveAll = FittingUtils.CurrentPatient.QuerySave();
			bool patDbChanged = saveAll.Db && checkDb;
			bool hiChanged = (saveAll.Hi[Side.Left] || saveAll.Hi[Side.Right]) && checkHIs;
			bool rebootRequired = saveAll.RebootHi[Side.Left] || saveAll.RebootHi[Side.Right];
			// Accessories count as changed if either the patient's save query or the accessories
			// helper reports a pending save, but only when checkAccessories is set.
			bool accessoriesChanged = (saveAll.Accessories && checkAccessories) || (AccessoriesHelper.IsSaveRequired() && checkAccessories);
			bool result = (patDbChanged || hiChanged || accessoriesChanged) && hiOk;
			if (!result)
			{
				// Example: nothing dirty, a reboot pending on either side, and the last detection
				// used the WFD device gives true; any other last device gives false.
				if (wfdCheckForReboot)
				{
					if (rebootRequired)
					{
						DetectionResult detectionResult = HiNode.GetDetectionResult();
						result = detectionResult != null && detectionResult.LastDevice == FittingDevice.WFD;
					} // if rebootRequired
				}
			} // if !result
			return result;
		} // HasUnsavedData

		public static bool Save()
		{
			return Save(null, true);
		}
		public static bool Save(bool bCancelPossible)
		{
			return Save(null, bCancelPossible);
		}
		public static bool Save(DetectionResult prevDetectionResult)
		{
			return Save(prevDetectionResult, true);
		}

		/// <summary>
		/// Applies the one-shot SaveBehavior, possibly shows the save dialog, and on success sets
		/// the Save flags on the facade for both sides. True means the caller may go on.
		/// </summary>
		public static bool Save(DetectionResult prevDetectionResult, bool bCancelPossible)
		{
			// NoSave skips saving entirely and reports success.
			if (SaveBehavior == SaveBehavior.NoSave)
			{
				SaveBehavior = SaveBehavior.Normal;
				return true;
			}

			// SkipDialog returns at once when nothing is unsaved; otherwise it goes straight to
			// setting the Save flags without showing a dialog.
			if (SaveBehavior == SaveBehavior.SkipDialog)
			{
				SaveBehavior = SaveBehavior.Normal;
				if (HasUnsavedData() == false)
				{
					return true;
				} // if		
			} // if
			else if (SaveBehavior == SaveBehavior.ForceDialog)
			{
				// ForceDialog always shows the dialog, even with no unsaved data, and fails only
				// on a null result or cancel.
				SaveBehavior = SaveBehavior.Normal;
				Save save = QuerySaveAndReboot(prevDetectionResult, bCancelPossible);
				if (save == null || save.Cancel)
				{
					return false;
				} // if
			} // if
			else
			{
				SaveBehavior = SaveBehavior.Normal;
				// Normal mode also counts a pending WFD reboot as unsaved data.
				if (HasUnsavedData(true) == false)
				{
					return true;
				} // if
				Save save = QuerySaveAndReboot(prevDetectionResult, bCancelPossible);
				// Normal mode continues only when the result reports the database and both
				// instrument sides as saved; a locked save (null) or any side not saved returns
				// false.
				if (save == null || !save.Db || !save.Hi[Side.Left] || !save.Hi[Side.Right])
				{
					return false;
				} // if(save==null || save.cancel)
			} // else

			// Reached by SkipDialog with unsaved data, by ForceDialog after its dialog, and by
			// Normal after a full save.
			FacadeRoot.SetFlags(GUIResource.Command.Save, Side.Both);
			return true;
		} // Save

		/// <summary>
		/// Returns true when nothing is unsaved or the database part was saved; false when the save
		/// was locked, failed to flush the form, or the database was not written.
		/// </summary>
		public static bool QueryAndSaveToDB()
		{
			if (HasUnsavedData() == true)
			{
				// Shows the dialog with cancel allowed, does not let the dialog change the
				// save-to-database flag, and requests no WFD reboot.
				Save result = QueryAndSave(false, true, false, null, true, false, false);
				if (result == null || result.Db == false)
				{
					return false;
				} // if(result==null || result.cancel)
			} // if

			return true;
		} // QueryAndSaveToDB

		public static Save QueryAndSave(DetectionResult prevDetectionResult, bool bCancelPossible)
		{
			return QueryAndSave(false, true, false, prevDetectionResult, bCancelPossible);
		}

		/// <summary>
		/// Same as QueryAndSave with a previous detection result, but also requests the WFD reboot.
		/// </summary>
		public static Save QuerySaveAndReboot(DetectionResult prevDetectionResult, bool bCancelPossible)
		{
			return QueryAndSave(false, true, false, prevDetectionResult, bCancelPossible, true, true);
		}
		/// <summary>
		/// Silent variant with reboot; silentSave skips the dialog and forces both instrument and
		/// database saving.
		/// </summary>
		public static Save QuerySaveAndReboot(bool silentSave)
		{
			return QueryAndSave(silentSave, true, false, null, true, true, true);
		} // QuerySaveAndReboot

		public static Save QueryAndSave(bool silentSave)
		{
			return QueryAndSave(silentSave, true);
		} // QueryAndSave

		public static Save QueryAndSave(bool silentSave, bool completeStoring)
		{
			return QueryAndSave(silentSave, completeStoring, false);
		} // QueryAndSave

		public static Save QueryAndSave(bool silentSave, bool completeStoring, bool showOnError)
		{
			return QueryAndSave(silentSave, completeStoring, showOnError, null, true);
		}

		public static Save QueryAndSave(bool silentSave, bool completeStoring, bool showOnError, DetectionResult prevDetectionResult, bool bCancelPossible)
		{
			return QueryAndSave(silentSave, completeStoring, showOnError, prevDetectionResult, bCancelPossible, true, false);
		}

		/// <summary>
		/// Core save routine; every overload ends here. Returns null when a save is already running
		/// or the form flush fails, a Save with Cancel set when the user or the instrument step
		/// aborts, and otherwise the per-part outcome.
		/// </summary>
		public static Save QueryAndSave(bool silentSave, bool completeStoring, bool showOnError, DetectionResult prevDetectionResult, bool bCancelPossible, bool mayChangeSaveToDbFlag, bool wfdRebootHI)
		{

			// Guards against re-entry: saving code runs inside a SavingLock, so a nested call gets
			// null.
			if (SavingLock.IsLocked) { return null; }

			// Unlike HasUnsavedData, a flush failure here aborts the save and returns null.
			try
			{
				MainFormManager.Instance.CurrentForm.UpdateData();
			}
			catch
			{
				return null;
			} // catch


			// The dialog is built even in silent mode because its SaveHi, SaveDb, SaveAccessory,
			// RebootHI and other properties drive the steps below.
			using (FormSave saveForm = new FormSave(prevDetectionResult, bCancelPossible, mayChangeSaveToDbFlag, wfdRebootHI))
			{
				DialogResult dr = DialogResult.OK;
				// When silent or auto-exporting the dialog is not shown and dr stays OK, so the
				// save proceeds with the dialog's initial choices.
				if (!silentSave)
				{
					if (!MsgBox.AutoExporting)
						dr = saveForm.ShowDialog();
				}

				// Any dialog result other than OK or Cancel returns this result with no parts
				// marked.
				Save result = new Save();

				if (dr == DialogResult.OK)
				{
					// Holds the lock for the whole write phase including the event handlers, so
					// handlers that call QueryAndSave get null.
					using (new SavingLock())
					{
						SimpleSavedEventArgs ssEventArgs = new SimpleSavedEventArgs();

						// Silent saves always write to the instruments when completeStoring is
						// set; otherwise only if the dialog chose to.
						bool saveHi = (completeStoring && (saveForm.SaveHi || silentSave));
						// Auto-exporting skips instrument writes entirely and falls into the else
						// branch, which reports both sides as saved.
						if ((saveHi || saveForm.RebootHI) && !MsgBox.AutoExporting)
						{
							bool bsaveHI = SaveAndRebootHi(result, saveForm.ProtectFitting, silentSave, showOnError, saveHi, saveForm.RebootHI);

							// False only when the user declined the data logging prompt; returning
							// here skips the accessory sync, the database save and every
							// notification.
							if (bsaveHI == false)
							{
								result.Cancel = true;
								return result;
							}
							if (saveHi)
							{
								ssEventArgs.Hi[Side.Left] = result.Hi[Side.Left];
								ssEventArgs.Hi[Side.Right] = result.Hi[Side.Right];
							}
						}
						else
						{
							// Nothing had to be written to the instruments, so both sides count as
							// done; Save relies on these flags.
							result.Hi[Side.Left] = true;
							result.Hi[Side.Right] = true;
						}

						if (saveForm.SaveAccessory && !MsgBox.AutoExporting)
						{
							using (new MeasureTime(MeasureTime.Types.SaveToAccessories))
							{
								Commands.Execute(Commands.CmdSynchronizeAccessories);
							}

						}
						using (new MeasureTime(MeasureTime.Types.SaveToDb))
						{
							// When the database is not written, Db is still set true together with
							// NotSaved, so callers testing Db alone treat a skipped save as
							// success.
							if ((saveForm.SaveDb || silentSave) && (!MsgBox.AutoExporting))
							{
								SaveDb(result, saveForm.NewNoahSessionEntry, completeStoring);
								ssEventArgs.Db = result.Db;
							}
							else
							{
								result.NotSaved = true;
								result.Db = true;
							} // else

							// Raised only after the database step, so subscribers see the final Db
							// value.
							if (Saved != null)
							{
								Saved(Instance, new SaveEventArgs(result));
							}
							// Receives only the Hi and Db flags gathered above;
							// DoAfterQueryAndSave is the other place that raises this event.
							if (AfterQueryAndSave != null)
							{
								AfterQueryAndSave(null, ssEventArgs);
							}
							// Forces screens to refresh with the saved state after every OK save.
							NotifyUpdateScreens(GUIResource.Command.PatientDataChanged);
						}
					} // unlock
				} // if
				else if (dr == DialogResult.Cancel)
				{
					// Only a real Cancel from the dialog sets this; other non-OK results return an
					// empty Save.
					result.Cancel = true;
				} // else if
				return result;
			} // using
		} // QueryAndSave

		private static void SaveTransferFittingData()
		{
			SaveTransferFittingData(false, null);
		} // SaveTransferFittingData

		/// <summary>
		/// Fills the patient's transfer data from the current fitting and writes it either to a
		/// file or to the blob, then resets the transfer node. Called by SaveDb inside the save
		/// command scope.
		/// </summary>
		public static void SaveTransferFittingData(bool saveToFile, String fileName)
		{
			// Ensure that current changes are applied to the obsolete WorkingData.HiParameter database fields
			FittingUtils.CurrentFitting.ApplyChanges();
			ITransferFittingData transferData = FittingUtils.CurrentPatient.TransferFittingNode.TransferData;
			transferData.ApplicationID = ProductInfo.ProductPrefix;
			transferData.ApplicationVersion = ProductInfo.GetShortVersion();
			transferData.ClientType = FittingUtils.CurrentPatient.ClientType.ToString();
			// Percent values are stored as fractions, e.g. an experience level of 75 becomes 0.75;
			// compression below is converted the same way.
			transferData.ExperienceLevel = FittingUtils.CurrentPatient.ExperienceLevel / 100.0;
			transferData.OcclusionLevel =
				(double)FittingUtils.CurrentPatient.TransferFittingNode.MappingHelper.GetGenericOcclusionLevel
					(FittingUtils.CurrentPatient.Occlusion, transferData.ApplicationID.ToUpperInvariant());
			transferData.GlobalDegreeOfCompression[Side.Left] =
				FittingUtils.CurrentPatient.GetGlobalDegreeOfCompression(Side.Left) / 100.0;
			transferData.GlobalDegreeOfCompression[Side.Right] =
				FittingUtils.CurrentPatient.GetGlobalDegreeOfCompression(Side.Right) / 100.0;
			// Indexed by side; a null entry means no target for that side.
			CompositeShapeDictionary[] targetShapes = FittingUtils.CurrentPatient.CalculateTarget();


			// Loop through sides and save HI sides only
			foreach (Side side in Side.Sides)
			{
				// Sides without instrument data get no target or formula, and are also skipped in
				// the program loop below.
				if (transferData.HearingInstrumentData[side] != null)
				{
					if (targetShapes[side] != null)
					{
						transferData.HearingInstrumentData[side].RealEarInsertionGain =
							targetShapes[side].RealEarInsertion;
					} // get_Item
					transferData.HearingInstrumentData[side].FittingFormula =
						FittingUtils.CurrentPatient.GetTargetFormula(side);
				} // if (transferData.HearingInstrumentData[side] != null)
			} // foreach (Side side in Side.Sides)


			// Programs are enumerated from the current fitting and looked up again by ID in each
			// side's fitting, so both sides get an entry per program.
			foreach (IProgramNode programNode in FittingUtils.CurrentFitting.ProgramNodes)
			{
				foreach (Side side in Side.Sides)
				{
					if (transferData.HearingInstrumentData[side] != null)
					{
						transferData.HearingInstrumentData[side].DisplayName = FittingUtils.GetCurrentHiName(side);
						// Name and serial are the same for every program and are simply written
						// again on each pass.
						transferData.HearingInstrumentData[side].SerialNumber = side == Side.Left
							? FittingUtils.CurrentPatient.GetPersonalData().HiModelLeft.DisplayedSerialNumber
							: FittingUtils.CurrentPatient.GetPersonalData().HiModelRight.DisplayedSerialNumber;
						IFittingNode fittingNode = FittingUtils.GetCurrentFitting(side);
						IProgramNode progNode = fittingNode.GetProgramNode(programNode.ProgramID);

						const string customProgramNamePattern = "Custom (";
						string progItemName = GuiStrings.GetProgramItemString(programNode.ProgramItem, DictionaryOwner.Device);
						// Stays 0 unless an audibility program name ends in a number.
						int progNr = 0;
						if (programNode.ProgramItem.Type == ProgramTypeBaseType.Audibility)
						{
							// Parses the last space-separated token, e.g. "Music 2" gives 2; a
							// failed parse leaves 0.
							int.TryParse(progItemName.Substring(progItemName.LastIndexOf(" ") + 1), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out progNr);
						}
						//BFO_BUG_12214 - for customprograms, GetMainUsage returns [ProgramType].[BaseType]] instead of [ProgramType].Custom
						string progItemGui = progItemName.StartsWith(customProgramNamePattern) ? "ProgramType." + programNode.ProgramItem.Type + "." + programNode.ProgramItem.BaseType : "ProgramType." + programNode.ProgramItem.Type + (programNode.ProgramItem.Type == ProgramTypeBaseType.Audibility ? string.Format(".{0}.Variation[{1}]", programNode.ProgramItem.BaseType, progNr) : string.Empty);

						// Custom Program Name
						iPfgReporting reporting = new iPfgReporting();
						// Custom-name lookups below use this resource set with the name-updated
						// owner.
						ICustomResources rm =
							reporting.GetCustomisableParagraphs
							(DictionaryOwner.Device);
						// The key built above: names starting with the custom pattern use
						// Type.BaseType; audibility programs use Type.BaseType.Variation[n], e.g.
						// ProgramType.Audibility.<BaseType>.Variation[2]; others use Type alone.
						string customName = rm.GetString(progItemGui, null, DictionaryOwner.NameUpdated, CultureInfo.CurrentUICulture);

						// For numbered programs with no custom name, an invariant base-type name
						// plus the number is used, e.g. "<base name> 2".
						if (string.IsNullOrEmpty(customName) && progNr > 0)
						{
							customName = rm.GetString("ProgramType." + programNode.ProgramItem.BaseType, null, DictionaryOwner.NameUpdated, CultureInfo.InvariantCulture) + " " + progNr;
						}

						// The program name as the name-updated dictionary shows it;
						// CustomProgramName is taken from this when it differs from the looked-up
						// customName.
						string generalCustomName = GuiStrings.GetProgramItemString(programNode.ProgramItem, DictionaryOwner.NameUpdated);
						// Program
						ProgramStructureItem prgStrItem = new ProgramStructureItem()
						{
							ProgramNr = (int)programNode.ProgramID,
							ProgramName = progItemName,
							CustomProgramName = customName != null && customName != generalCustomName ? generalCustomName : string.Empty,
						};

						// exec custom programm check
						string exceptionAudProgType;
						// Built under the invariant culture so the mapping below gets the same
						// text whatever the UI language is.
						using (new SwitchCulture(CultureInfo.InvariantCulture))
						{
							exceptionAudProgType = GuiStrings.GetProgramItemString(programNode.ProgramItem, DictionaryOwner.Device);
						}
						if (programNode.ProgramItem.Type == ProgramTypeBaseType.Audibility)
						{
							if (exceptionAudProgType.StartsWith(customProgramNamePattern))
							{
								// "Custom (X)" becomes "Custom X" by taking the text between the
								// outer brackets.
								exceptionAudProgType = "Custom " + Regex.Match(exceptionAudProgType, @"(?<=\().*(?=\))").Value;
							}
							else
							{
								// The greedy match keeps everything before the last space that is
								// followed by a digit, e.g. "Speech 2" gives "Custom Speech"; with
								// no such number the whole name is kept.
								Match m = Regex.Match(exceptionAudProgType, @".*(?=(\s[0-9]))");
								exceptionAudProgType = "Custom " + (m.Length > 0 ? m.Value : exceptionAudProgType);
							}
						}

						//end exec custom program check

						switch (programNode.ProgramItem.Type)
						{
							case ProgramTypeBaseType.Audibility:
								prgStrItem.AppSpecificType = programNode.ProgramItem.BaseType.ToString();
								break;
							default:
								prgStrItem.AppSpecificType = programNode.ProgramItem.Type.ToString();
								break;
						}

						prgStrItem.MainUsageProgram =
							FittingUtils.CurrentPatient.TransferFittingNode.MappingHelper.GetGenericMainUsage(
								exceptionAudProgType, transferData.ApplicationID.ToUpperInvariant());
						// The selector IDs decide which access methods are recorded for this
						// program.
						ProgramSelectorID[] progSelIDs = FittingUtils.CurrentPatient.ProgramManagerNode.GetProgramSelectorIDs(progNode.ProgramID);
						if (progSelIDs.Length < 1)
						{
							// Without explicit selectors, the selector stored on the program item
							// itself is mapped instead.
							prgStrItem.AccessMethods.Add(
								FittingUtils.CurrentPatient.TransferFittingNode.MappingHelper.GetGenericAccessMethod(
									progNode.ProgramItem.ProgramSelector, transferData.ApplicationID.ToUpperInvariant()));
						}
						else
						{
							foreach (ProgramSelectorID progSel in progSelIDs)
							{
								prgStrItem.AccessMethods.Add(
									FittingUtils.CurrentPatient.TransferFittingNode.MappingHelper.GetGenericAccessMethod(
										progSel, transferData.ApplicationID.ToUpperInvariant()));
							}

							// Programs that are also auto-pilot programs get AutoSense as an extra
							// access method.
							IProgramItem[] autoPilots = FittingUtils.CurrentPatient.ProgramManagerNode.GetAutoPilotProgramItems();

							// A local copy is captured by the lambda.
							IProgramNode node = progNode;
							if (Array.Exists(autoPilots, (IProgramItem p) => p.ProgramId == node.ProgramID))
							{
								prgStrItem.AccessMethods.Add(
									FittingUtils.CurrentPatient.TransferFittingNode.MappingHelper.GetGenericAccessMethod(
										ProgramSelectorID.AutoSense, transferData.ApplicationID.ToUpperInvariant()));
							}
						}


						//Freq.Compr.
						IFrequencyCompressionA freqCom = progNode.GetFeature(typeof(IFrequencyCompressionA))
															   as IFrequencyCompressionA;
						// A program without the feature is written as not available with no cutoff
						// or slope.
						if (freqCom == null)
						{
							prgStrItem.FrequencyCompression.FeatureState = FrequencyCompressionData.State.NA;
							prgStrItem.FrequencyCompression.CutOffFrequency = null;
							prgStrItem.FrequencyCompression.Slope = null;
						}
						else
						{
							prgStrItem.FrequencyCompression.FeatureState = freqCom.Enabled
																			? FrequencyCompressionData.State.On
																			: FrequencyCompressionData.State.Off;

							// these are still interesting if the freq.compr. is switched off
							prgStrItem.FrequencyCompression.CutOffFrequency =
								((int)freqCom.CutOffFrequency.Value);
							prgStrItem.FrequencyCompression.Slope = freqCom.Compression.Value;
						}

						prgStrItem.CurveInputMode =
							FittingTools.GetCurveInputMode(progNode.ProgramItem.Type, progNode.ProgramItem.BaseType,
														   side);
						prgStrItem.DeltaFineTuningMpo = progNode.DeltaFineTuningMpo;
						prgStrItem.DeltaFineTuningExpansionShape = progNode.DeltaFineTuningExpansionIOShape;
						prgStrItem.DeltaFineTuningGainShape = progNode.DeltaFineTuningGainIOShape;

						transferData.HearingInstrumentData[side].ProgramStructure.Add(prgStrItem);
					} // if
				} // foreach (Side side in Side.Sides)
			} // foreach (IProgramNode programNode in FittingUtils.CurrentFitting.ProgramNodes)

			// Either way, Reset clears the transfer node afterwards, so each save starts from
			// fresh transfer data.
			if (saveToFile)
			{
				FittingUtils.CurrentPatient.TransferFittingNode.SaveToFile(fileName);
			} // if saveToFile is set
			else
			{
				FittingUtils.CurrentPatient.TransferFittingNode.SaveToBlob();
			} // else
			FittingUtils.CurrentPatient.TransferFittingNode.Reset();
		} // SaveTransferFittingData

		/// <summary>
		/// for silent mode
		/// </summary>
		public static string DoAfterQueryAndSave(Guid patientID, bool recalcOnly,
											   string patientFilePrefix, bool outputSaveHI, bool outputSaveDB,
											   bool outputPrecalc, bool anonymous)
		{
			// With no subscribers nothing is built and null is returned.
			if (AfterQueryAndSave == null)
			{
				return null;
			}
			SimpleSavedEventArgs ssEventArgs = new SimpleSavedEventArgs();
			// Both sides get the same instrument flag; indices 0 and 1 stand for left and right.
			ssEventArgs.Hi[0] = ssEventArgs.Hi[1] = outputSaveHI;
			ssEventArgs.Db = outputSaveDB;
			ssEventArgs.PatientID = patientID;
			ssEventArgs.RecalcOnly = recalcOnly;
			ssEventArgs.PatientFilePrefix = patientFilePrefix;
			ssEventArgs.OutputPrecalc = outputPrecalc;
			ssEventArgs.Anonymous = anonymous;
			AfterQueryAndSave(null, ssEventArgs);
			// Returns whatever OutputBaseName holds after the handlers have run.
			return ssEventArgs.OutputBaseName;
		}

		/// <summary>
		/// Raised by QueryAndSave after a saving pass and by DoAfterQueryAndSave for silent mode.
		/// </summary>
		public static event EventHandler AfterQueryAndSave;

		/// <summary>
		/// Writes the fitting to the instruments and/or reboots them inside one workflow, then
		/// copies the per-side outcome into saveResult. It returns false only when the user
		/// declines the data logging prompt; errors are reported through saveResult and the result
		/// dialog.
		/// </summary>
		private static bool SaveAndRebootHi(Save saveResult, bool protectFitting, bool silentSave, bool showOnError, bool doSave, bool rebootHI)
		{
			// Sides with a current fitting; index 0 is left and 1 is right.
			Side present = new Side(new bool[] { FittingUtils.CurrentPatient.GetCurrentFitting(0) != null, FittingUtils.CurrentPatient.GetCurrentFitting(1) != null });
			BiResult result = new BiResult(present);
			using (new MeasureTime(MeasureTime.Types.SaveToHi))
			{
				using (AppCursor.Wait())
				{
					IWorkflowContext workflowContext = null;
					try
					{
						// Any exception from here on is turned into a BiResult by the catch blocks
						// below instead of being thrown on.
						workflowContext = FacadeRoot.PrepareWorkflow(TaskGroupDefinition.Fitting, present, true, true);
						// Narrowed to the sides still usable in the workflow; this is recomputed
						// after each step that can drop a side.
						Side sideToSave = workflowContext.RemainingSides(present);
						if (DataLoggingTools.HasApplicableAverageVolCorr(workflowContext, sideToSave))
						{
							if (MsgBox.Show(GuiStrings.GetString("Msg.DataLogging.ContinueSaveAndDiscardUPL"), GuiStrings.GetString("Caption.DataLogging"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
							{
								// The user chose not to discard learnt volume data: nothing is
								// written and the caller treats this as a cancel.
								return false;
							}
							DataLoggingTools.RejectApplyLearntAverageVolCorr();
						}
						// Runs remote-control code activation and can throw when no side remains,
						// which ends in the catch blocks.
						ApplicationSpecificBeforeSaveToHi(sideToSave, workflowContext);
						sideToSave = workflowContext.RemainingSides(present);
						if (doSave)
						{
							try
							{
								// BiExceptions from the save itself are swallowed here, so the
								// reboot and result collection below still run.
								FittingTools.SaveFitting(workflowContext, sideToSave, protectFitting);
							}
							catch (BiException)
							{ }
							ApplicationSpecificAfterSaveToHi();
						} // if(doSave)
						if (rebootHI)
						{
							// Reboot only targets the sides that are still left after the save.
							sideToSave = workflowContext.RemainingSides(sideToSave);
							IFittingNode fn = FittingUtils.CurrentPatient.GetCurrentFitting(sideToSave);
							if (fn != null)
							{
								try
								{
									// After a reboot the detection state of those sides is reset,
									// so the next access detects the instruments again.
									fn.RebootHI(true);
									HiNode.ResetDetection(sideToSave);
								}
								catch (HipBinauralException exceptSB)
								{
									// Binaural failures are split so each side's problem is
									// recorded against that side only.
									if (exceptSB.LeftInnerException != null)
									{
										workflowContext.RememberProblem(exceptSB.LeftInnerException, Side.Left);
									}
									if (exceptSB.RightInnerException != null)
									{
										workflowContext.RememberProblem(exceptSB.RightInnerException, Side.Right);
									}
								}
								catch (Exception exception)
								{
									workflowContext.RememberProblem(exception, sideToSave);
								}
							}
						} // if(rebootHI)
						result = workflowContext.Result;
					} // try
					catch (BiException exception)
					{
						result = exception.Result;
					} // catch
					catch (Exception exception)
					{
						// Without a workflow context the problem is wrapped in a new BiException
						// covering all present sides.
						if (workflowContext != null)
						{
							workflowContext.RememberProblem(exception, present);
							result = workflowContext.Result;
						} // if
						else
						{
							result = new BiException(exception, present).Result;
						} // else
					} // catch
				}
				if (result.IsCancelled)
				{
					saveResult.Cancel = true;
				}
				foreach (Side perSide in Side.Sides)
				{
					// A side's Hi flag is true exactly when the result reports no problem on that
					// side.
					saveResult.Hi[perSide] = !result.HasProblem(perSide);
				}
			} // using
			// The result dialog appears after any non-silent save, and otherwise only when a
			// problem occurred and errors are to be shown or a reboot was requested.
			if ((doSave && !silentSave) || ((showOnError || rebootHI) && result.HasProblem(present)))
			{
				FittingTools.ShowResult(result, present, "Command.SaveToHi");
			}

			// Still true when problems occurred; callers read the outcome from saveResult.
			return true;
		} // SaveAndRebootHi

		#region Application-Specific Check Method

		private static void ApplicationSpecificBeforeSaveToHi(Side sideToSave, IWorkflowContext workflowContext)
		{
			using (AppCursor.Wait())
			{
				// Activation problems do not cancel the workflow.
				ExecuteRcActivationIfNeeded(sideToSave, workflowContext);
				workflowContext.ThrowExceptionIfNoRemainingSides(sideToSave);
				workflowContext.ThrowExceptionIfNoRemainingSides(sideToSave);
			}
		} // ApplicationSpecificBeforeSaveToHi

		private static void ApplicationSpecificAfterSaveToHi()
		{
			// DoEvents lets pending UI messages run before the save continues.
			FittingTools.CheckRecommendFeedbackMeasure(SeverityFBMeasureRecommendation.None);
			Application.DoEvents();
		} // ApplicationSpecificAfterSaveToHi
		#endregion

		#endregion

		/// <summary>
		/// Returns true only when at least one side reports that formatting is required and the
		/// user cancels the format dialog; pressing OK to format, or no side needing it, returns
		/// false.
		/// </summary>
		public static bool FormatHiNeeded(FittingResult[] fittingResult, string title)
		{
			// Null results count as not needing formatting; index 0 is left and 1 is right.
			bool[] formatNeeded = new bool[2] { fittingResult[0] != null ? fittingResult[0].Message == "Msg.FormattingRequired" : false, fittingResult[1] != null ? fittingResult[1].Message == "Msg.FormattingRequired" : false };
			if (formatNeeded[0] || formatNeeded[1])
			{
				string[] message = new string[2];
				for (int index = 0; index < 2; index++)
				{
					message[index] = fittingResult[index] != null ?
										(fittingResult[index].Message != null ? GuiStrings.GetString(fittingResult[index].Message) : GuiStrings.GetString("Msg.Successful")) :
										 GuiStrings.GetString("Msg.NotRequested");
				} // for(index=0..1)

				// if ending in a "hang" or if PrepareWorkflow gets the result, a cancel leads to  hanging, since HI is still in programming status
				DialogResult drShowDialog = FittingTools.ShowHiFormatDialog(new ReadNvmResult(), formatNeeded, false);

				if (drShowDialog == DialogResult.OK)
				{
					// user pressed button "format HI"
					return false;

				} // if(dr==DialogResult.OK)
				else
				{
					// user pressed button "Cancel"
					return true;
				} // else

			}

			return false;
		}

		public static IHiNode HiNode
		{
			get { return (IHiNode)CommonData.FacadeRoot.GetHiNode(); }
		}

		/// <summary>
		/// Writes the patient to the database inside a busy message and a save command scope; Db is
		/// set only when no exception escapes, otherwise NotSaved is set.
		/// </summary>
		private static void SaveDb(Save saveResult, bool newNoahSessionEntry, bool completeStoring)
		{
			try
			{
				using (BusyMessage.Show(GuiStrings.GetString("Msg.SaveDB")))
				{
					using (FacadeRoot.Command(GUIResource.Command.Save, Side.Both, false))
					{
						try
						{
							// Transfer data failures are swallowed so the database save still
							// happens.
							SaveTransferFittingData();
						}
						catch (Exception)
						{ } // catch
						AccessoriesHelper.SaveToPatientAccessories();
						// Raised with null args before the database write.
						if (null != Saving)
						{
							Saving(Instance, null);
						} // if
						// Noah2 launchers store through the Noah database and may add a new
						// session entry; every other launcher uses the normal database save.
						if (IsNoah2)
						{
							FittingUtils.CurrentPatient.SaveToNoahDB(newNoahSessionEntry, completeStoring);
						}
						else
						{
							FittingUtils.CurrentPatient.SaveToDB(true, completeStoring);
						}
					} // using (FacadeRoot.Command(GUIResource.Command.Save, Side.Both, false))
					saveResult.Db = true;
				} // using (BusyMessage.Show(GuiStrings.GetString("Msg.SaveDB")))
			} // try
			catch (Exception ex)
			{
				saveResult.NotSaved = true;
				// The COM error may be the exception itself or its direct inner exception.
				COMException cex = ex is COMException ? ex as COMException : ex.InnerException as COMException;
				// Only this specific COM error code shows a message box; other failures leave only
				// NotSaved set.
				if (cex != null && cex.ErrorCode == -2147023174)
				{
					MsgBox.Show(GuiStrings.GetString("Msg.RpcError"), GuiStrings.GetString("Caption.SystemError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				} // if (cex.ErrorCode== -2147023174)
			} // catch
		} // SaveDb

		//------------------------ Save-Prozess ENDE

		#region Hi-returned stuff
		public static event EventHandler Saving;

		public static string GetCurrentHiName(Side side)
		{
			return FittingUtils.GetCurrentHiName(side);
		}
		#endregion

		#region MigrateHiSettings

		/// <summary>
		/// Migrates the instrument settings from the given product IDs inside a SetHiSettings
		/// command, then raises SelectedHIChanged.
		/// </summary>
		public static void MigrateCurrentHiProductIDs(IHiSelectionInfo[] hiSelectionInfo)
		{
			ICommandCaller commandCaller = FacadeRoot.Command(GUIResource.Command.SetHiSettings, Side.Both);

			try
			{
				// Update the obsolete WorkingData HiParameterL/R
				string[] oldProductIds = new string[Side.Sides.Length];
				// A missing selection entry becomes an empty product ID.
				oldProductIds[Side.Left] = hiSelectionInfo[Side.Left] == null ? string.Empty : hiSelectionInfo[Side.Left].ProductID;
				oldProductIds[Side.Right] = hiSelectionInfo[Side.Right] == null ? string.Empty : hiSelectionInfo[Side.Right].ProductID;
				FittingUtils.CurrentPatient.GetCurrentHiNode().MigrateHiSettings(oldProductIds);
				// do not update workingData since hi parameters are overwritten by migration
			} // try
			finally
			{
				if (commandCaller != null)
				{
					commandCaller.Dispose();
				} // if
			} // finally

			RefreshHiSelection();
		} // MigrateCurrentHiProductIDs
		#endregion

		#region SetCurrentHiSelection
		/// <summary>
		/// Changes the selected product IDs for the given side inside a SetHiSettings command.
		/// Returns false when a SelectedHiChanging handler cancels or the instrument node rejects
		/// the IDs; in both cases SelectedHIChanged is not raised.
		/// </summary>
		public static bool SetCurrentHiProductIDs(IWorkflowContext workflowContext, Side side, string[] hiProductID, string[] oldProductID, bool bDetect)
		{
			using (new MeasureTime(MeasureTime.Types.CreateFitting))
			{
				if (SelectedHiChanging != null)
				{
					SelectedHiEventArgs e = new SelectedHiEventArgs(side, hiProductID);
					SelectedHiChanging(Instance, e);
					if (e.Canceled)
					{
						return false;
					}
				} // if(null!=SelectedHiChanging)
				// Disposed in the finally block so the command scope ends even when an exception
				// or early return occurs.
				ICommandCaller commandCaller = FacadeRoot.Command(GUIResource.Command.SetHiSettings, side);
				try
				{
					// The fitting mode query is skipped in the wizard container.
					if (!IsWizard)
					{
						FittingTools.QueryChangeFittingMode(hiProductID);
					}
					if (!FittingUtils.CurrentPatient.GetCurrentHiNode().SetHiProductIDs(ref workflowContext, side, hiProductID, bDetect))
					{
						return false;
					} // if
					// Colours are reset to defaults only when detection is requested and only for
					// sides whose product ID changed.
					if (bDetect)
					{
						if (side == Side.Both)
						{
							foreach (Side perSide in Side.Sides)
							{
								UpdateHiColor(oldProductID, hiProductID, perSide);
							}
						}
						else if (side == Side.Left || side == Side.Right)
						{
							UpdateHiColor(oldProductID, hiProductID, side);
						}
					} // if(bDetect)
				} // try
				finally
				{
					if (commandCaller != null)
					{
						commandCaller.Dispose();
					} // if
				} // finally
				RefreshHiSelection();
			} // using (new MeasureTime(MeasureTime.Types.CreateFitting))
			return true;
		} // SetCurrentHiProductIDs

		#region SetterMethods

		/// <summary>
		/// Does nothing when no one subscribes, so the message pumping and idle kick also happen
		/// only with subscribers.
		/// </summary>
		public static void RefreshHiSelection()
		{
			if (SelectedHIChanged != null)
			{
				SelectedHIChanged(Instance, EventArgs.Empty);
				// Pending messages are processed before the idle kick.
				GuiTools.ProcessPendingMessages(true);
				// BFO_BUG: Force kick idle to activate commands if machine is busy or 
				// slow i.e. in loggingPhase due to powerline problems
				Commands.Manager.KickIdle();
			} // if
		} // RefreshHiSelection

		public static string[] CurrentHISerialNumbers
		{
			get
			{
				// Entries stay null for sides without a current fitting.
				string[] serialNumber = new string[2];
				if (FittingTools.GetCurrentFitting(Side.Left) != null)
				{
					serialNumber[Side.Left] = FittingUtils.CurrentPatient.GetPersonalData().HiModelLeft.ElrotoSerialNumber;
				}
				if (FittingTools.GetCurrentFitting(Side.Right) != null)
				{
					serialNumber[Side.Right] = FittingUtils.CurrentPatient.GetPersonalData().HiModelRight.ElrotoSerialNumber;
				}

				return serialNumber;
			}
		}

		public static string[] CurrentHiProductIDs
		{
			get
			{
				string[] productIDs = new string[2];
				foreach (Side side in Side.Sides)
				{
					productIDs[side] = FittingUtils.GetCurrentHiProductID(side);
				}
				return productIDs;
			}
		}

		/// <summary>
		/// Returns an empty string for a side without a fitting; otherwise the shell colour from
		/// the cached session accessories.
		/// </summary>
		public static string GetCurrentHiColor(Side side)
		{
			string[] colors = new string[] { string.Empty, string.Empty };

			if (HasFitting(Side.Left))
			{
				colors[Side.Left] = AccessoriesHelper.SessionsPatientAccessories.ShellColorLeft;
			}

			if (HasFitting(Side.Right))
			{
				colors[Side.Right] = AccessoriesHelper.SessionsPatientAccessories.ShellColorRight;
			}

			return colors[side];
		}

		/// <summary>
		/// Ignores sides without a fitting and empty colours; otherwise stores the colour on the
		/// patient's accessories and applies it inside an UpdateAccessories command.
		/// </summary>
		public static void SetCurrentHiColor(Side side, string color)
		{
			if (HasFitting(side) && color != string.Empty)
			{
				IPatientAccessories patAccessories = FittingUtils.CurrentPatient.GetAccessories();

				if (side == Side.Left)
				{
					patAccessories.ShellColorLeft = color;
				}

				if (side == Side.Right)
				{
					patAccessories.ShellColorRight = color;
				}

				using (FacadeRoot.Command(GUIResource.Command.UpdateAccessories, Side.Both))
				{
					FittingUtils.CurrentPatient.UpdateAccessories();
				}
			}
		}

		/// <summary>
		/// Sets the default colour of the new product when the product ID of that side changed and
		/// the selection info offers colours.
		/// </summary>
		private static void UpdateHiColor(string[] oldProductId, string[] newProductID, Side side)
		{
			IHiSelectionInfo hiSelInfo = CurrentHiSelectionInfo[side];

			if (oldProductId[side] != newProductID[side])
			{
				if (hiSelInfo.Colors != null)
				{
					SetCurrentHiColor(side, hiSelInfo.Colors.DefaultValue);
				}
			}
		}

		private static bool HasFitting(Side side)
		{
			return FittingUtils.GetCurrentFitting(side) != null;
		}

		public static void UpdateHiPicture(Side side, System.Drawing.Image hiImage)
		{
			if (SelectedHiPictureChanging != null)
			{
				SelectedHiPictureChangedEventArgs e = new SelectedHiPictureChangedEventArgs(side, hiImage);
				SelectedHiPictureChanging(Instance, e);
			}
		}

		public static void UpdateShellColor(Side side, string color)
		{
			if (SelectedShellColorChanged != null)
			{
				SelectedShellColorChangedEventArgs e = new SelectedShellColorChangedEventArgs(side, color);
				SelectedShellColorChanged(Instance, e);
			}
		}
		#endregion

		/// <summary>
		/// Tries the side-specific picture first, then the colour-specific one, then the generic
		/// one, and returns null if all three fail.
		/// </summary>
		public static System.Drawing.Image GetHiPicture(string productID, Side side, string color)
		{
			System.Drawing.Image picture = null;

			picture = GetHiPicture(productID, side.ToString(), string.Empty);
			if (picture == null)
			{
				picture = GetHiPicture(productID, string.Empty, color);
			}
			if (picture == null)
			{
				picture = GetHiPicture(productID, string.Empty, string.Empty);
			}
			return picture;
		}

		/// <summary>
		/// Looks up a picture by product, side and colour. Product IDs listed for the configured
		/// distributor use that distributor's pictures with fallbacks; all others use the default
		/// maker.
		/// </summary>
		private static System.Drawing.Image GetHiPicture(string productID, string side, string color)
		{
			string pictureMaker = "Elroto";

			bool useProductSpecificPath = false;
			// Products without a mapped picture ID use their product ID directly.
			string pictureId = ProductResourcesDB.Instance.GetPictureId(productID).Trim();
			if (string.IsNullOrEmpty(pictureId))
			{
				pictureId = productID;
			}
			if (ChinookConfig.IsArgosy())
			{
				pictureMaker = "Argosy";
				List<string> productIds = new List<string> { "Lumina_100_dAZ", "Lumina_311_dAZ", "Lumina_411_dAZ",
					"Edinburgh_microPowerIII_dAZ", "EdinburghLPR_100_dAZ", "EdinburghLPR_microPowerIII_dAZ",
					"ChicagoNHS_11_RC", "ChicagoNHS_22", "ChicagoNHS_100_dAZ", "ChicagoNHS_311_dAZ", "ChicagoNHS_411_dAZ",
					"ChicagoNHS_311_dAZ_RC", "ChicagoNHS_411_dAZ_RC", "BangkokNHS_22", "BangkokNHS_33_dAZ",
					"BangkokNHS_100_dAZ", "BangkokNHS_311_dAZ", "BangkokNHS_411_dAZ",
					"Jakarta_211", "Jakarta_211_AZ", "Jakarta_411", "Jakarta_411_AZ",
					"JakartaLPR_22", "JakartaLPR_211", "JakartaLPR_211_AZ", "JakartaLPR_411", "JakartaLPR_411_AZ",
					"iPCA_700", "iPCA_500", "iPCA_50", "iPCA_30", "Cira_micro", "Cira_SP", "Cira_UP",
					"CiraPlus_micro_dAZ", "CiraPlus_SP_dAZ", "CiraPlus_UP_dAZ",
					"Alize_I_UP", "Alize_I_SP", "Alize_III_UP_dAZ", "Alize_III_SP_dAZ", "Alize_V_UP", "Alize_V_SP"
				};
				// Membership is checked against the raw product ID, not the mapped picture ID.
				if (productIds.Contains(productID))
				{
					useProductSpecificPath = true;
				}
			}
			else if (ChinookConfig.IsQuebec())
			{
				pictureMaker = "Quebec";
				List<string> productIds = new List<string> { "ChicagoNHS_100_dAZ", "ChicagoNHS_311_dAZ", "ChicagoNHS_411_dAZ", "BangkokNHS_100_dAZ",
					"BangkokNHS_311_dAZ", "BangkokNHS_411_dAZ"
				};
				if (productIds.Contains(productID))
				{
					useProductSpecificPath = true;
				}
			}
			else if (ChinookConfig.IsRalviza())
			{
				pictureMaker = "Ralviza";
				List<string> productIds = new List<string> { "BangkokLPR_100_dAZ", "EdinburghLPR_100_dAZ", "EdinburghLPR_microPowerIX_dAZ",
					"EdinburghLPR_microPowerIII_dAZ", "ChicagoNHS_100_dAZ", "ChicagoNHS_211_dAZ", "ChicagoNHS_311_dAZ",
					"ChicagoNHS_411_dAZ", "BangkokNHS_211_dAZ", "BangkokNHS_311_dAZ", "BangkokNHS_411_dAZ",
					"JakartaLPR_211", "JakartaLPR_211_AZ", "JakartaLPR_411"
				};
				if (productIds.Contains(productID))
				{
					useProductSpecificPath = true;
				}
			}

			System.Drawing.Image hiImage = null;
			try
			{
				// Distributor-specific order: maker with colour, maker without colour, then the
				// default maker with colour.
				if (useProductSpecificPath)
				{
					hiImage = ProductResourcesDB.Instance.GetPicture(pictureMaker, pictureId, side, color);
					if (hiImage == null)
					{
						hiImage = ProductResourcesDB.Instance.GetPicture(pictureMaker, pictureId, side, string.Empty);
					}
					if (hiImage == null)
					{
						hiImage = ProductResourcesDB.Instance.GetPicture("Elroto", pictureId, side, color);
					}
				}
				else
				{
					hiImage = ProductResourcesDB.Instance.GetPicture("Elroto", pictureId, side, color);
				}
			}
			catch { };
			// Any exception from the resource lookup is swallowed and yields null, which makes the
			// public overload try its next fallback.
			return hiImage;
		}


		public static bool AnyHiSelected
		{
			get
			{
				// Requires a selected patient and a non-empty product ID on at least one side.
				return AnyPatientSelected &&
					   (FittingUtils.GetCurrentHiProductID(Side.Left) != "" || FittingUtils.GetCurrentHiProductID(Side.Right) != "");
			}
		}

		/// <summary>
		/// Expects a two-element array; null entries become empty product IDs. The current IDs are
		/// passed as the old ones, and detection is off, so colours are not updated; the success
		/// result is discarded.
		/// </summary>
		public static void SetCurrentHiSelectionInfo(IWorkflowContext workflowContext, Side side, IHiSelectionInfo[] si)
		{
			string[] productIds = new string[2];
			productIds[0] = (si[0] == null) ? string.Empty : si[0].ProductID;
			productIds[1] = (si[1] == null) ? string.Empty : si[1].ProductID;
			SetCurrentHiProductIDs(workflowContext, side, productIds, CurrentHiProductIDs, false);
		}

		public static void NotifyAcousticParamsChanged(Side side)
		{
			if (AcousticParamsChanged != null)
			{
				AcousticParamsChanged(Instance, new SideEventArgs(side));
			}
		}
		#endregion

		#region CommandNode

		public static void NotifyUpdateScreens(GUIResource.Command command)
		{
			// Raised on the facade with this class's instance as sender, asking screens to update
			// for the given command.
			FacadeRoot.FireEvent(Instance, new WorkflowEventArgs(WorkflowEventArgs.EAction.UpdateScreens,
																command));
		}
		#endregion

		#region SoundPilot

		/// <summary>
		/// Runs remote-control code activation only when NeedToActivateSoundPilotCode says so,
		/// without showing a result.
		/// </summary>
		private static void ExecuteRcActivationIfNeeded(Side side, IWorkflowContext workflowContext)
		{
			if (NeedToActivateSoundPilotCode())
			{
				bool isCancelled = workflowContext.IsCancelled; //retrieve current state
				try
				{
					ActivateRemoteControlCode(workflowContext, side, ShowMode.Never);
				}
				finally
				{
					// Remote activation may be assumed as not crucial, i.e.
					// even if it fails HI should be saved. Also this is necessary to avoid
					// whole fitting to fail on changing SoundPilotCode (ticket: BFO_BUG:9747)
					if (!isCancelled && workflowContext.IsCancelled)
					{
						workflowContext.SetCancelled(false); // restore saved value
					}
				} // finally
			}
		} // ExecuteRcActivationIfNeeded

		/// <summary>
		/// True only when the remote accessory is both allowed for both sides and selected in the
		/// session accessories, and the accepted serial numbers show a nonzero code on one side
		/// that the other side, which must be non-empty, does not contain.
		/// </summary>
		public static bool NeedToActivateSoundPilotCode()
		{
			bool result = false;
			bool selectedSoundPilotCode = false;
			IEnumValueRange accessoryRange = AccessoriesHelper.RemoteControlsForBothSides;
			if (accessoryRange != null)
			{
				if (accessoryRange.IsInRange("SoundPilot2"))
				{
					IPatientAccessories acce = AccessoriesHelper.SessionsPatientAccessories;
					if (acce != null && acce.RemoteControl != null)
					{
						foreach (PatientAccessory pa in acce.RemoteControl)
						{
							if (pa != null && pa.Name == "SoundPilot2")
							{
								selectedSoundPilotCode = true; // a selected SoundPilot2 is detected
								break;
							}
						}
					}
				}
			}
			if (selectedSoundPilotCode)
			{
				// a SoundPilot2 is selected, but do we need to activte its specific SPCode?
				IIntArray[] serialNumbers = new IIntArray[Side.Both];
				IProgramManagerNode pmNode = FittingUtils.CurrentPatient.ProgramManagerNode;
				if (pmNode != null)
				{
					serialNumbers = pmNode.GetAcceptedSerialNumbers();
				}
				// Picks the left list when it has entries, otherwise the right one; the variable
				// name refers to this chosen side.
				Side otherSide = (Side)((serialNumbers[Side.Left] == null
												|| serialNumbers[Side.Left].Count == 0) ? Side.Right : Side.Left);
				if (serialNumbers[otherSide] != null && serialNumbers[otherSide].Count > 0)
				{
					result = true;
					// Zeros are skipped. Example: left {5}, right {7} gives true; left {5}, right
					// {5} or left {5}, right empty gives false; left {0} alone gives true.
					foreach (int num in serialNumbers[otherSide])
					{
						if (num != 0)
						{
							if (serialNumbers[otherSide.OtherSide] == null
								|| serialNumbers[otherSide.OtherSide].Count == 0
								|| serialNumbers[otherSide.OtherSide].Contains(num))
							{
								result = false;
								break;
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Runs the activation in the given workflow and shows its result according to mode: Always
		/// shows it, OnlyIfNok shows it only on cancel or problem, and any other mode shows
		/// nothing.
		/// </summary>
		public static BiResult ActivateRemoteControlCode(IWorkflowContext workflowContext, Side sideToActivate, ShowMode mode)
		{
			ActivateRemoteControl activateRemoteControl = new ActivateRemoteControl();
			BiResult result = activateRemoteControl.Execute(workflowContext, sideToActivate);
			switch (mode)
			{
				case ShowMode.Always:
					FittingTools.ShowResult(result, sideToActivate, "Caption.RCCodeActivation");
					break;
				case ShowMode.OnlyIfNok:
					if (result.IsCancelledOrHasProblem(sideToActivate))
					{
						FittingTools.ShowResult(result, sideToActivate, "Caption.RCCodeActivation");
					}
					break;
				default:
					break;
			} // switch
			return result;
		} // ActivateRemoteControlCode

		public static void ResetSoundPilotCode()
		{
			// Acts only when the fitting for the current fitting sides exists and its device is
			// connected.
			if (
				(FittingUtils.GetCurrentFitting(FittingTools.FittingSides.ToSide()) != null) &&
				(FittingUtils.GetCurrentFitting(FittingTools.FittingSides.ToSide()).IsFittingDeviceConnected() == true)
				)
			{
				// if at least one side has a fitting, reset accepted serial numbers without setting to hi	
				IProgramManagerNode pmNode = FittingUtils.CurrentPatient.ProgramManagerNode;
				if (pmNode != null)
				{
					// A one-element array holding zero, which NeedToActivateSoundPilotCode skips
					// when comparing codes.
					IIntArray serialNumbers = new IntArray(new int[1]);
					pmNode.SetAcceptedSerialNumbers(serialNumbers);
					pmNode.ApplyChanges();
				}
			} // if
		} // ResetSoundPilotCode

		#endregion

		public static Side OpenPopupSide
		{
			get { return openPopupSide; }
			set { openPopupSide = value; }
		}
	}
}
