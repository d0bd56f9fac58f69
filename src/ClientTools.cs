using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Data;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework.Utils.AppEnvironment;
using ZalleRo.AppFramework.Utils.CommonTools;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Patients;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
	public class PatientEventArgs : EventArgs
	{
		private readonly IPersonalData _pd;

		public PatientEventArgs(IPersonalData pd)
		{
			_pd = pd;
		}

		public IPersonalData PersonalData
		{
			get { return _pd; }
		}
	}

	public class GuidEventArgs : EventArgs
	{
		private readonly Guid _id;

		public GuidEventArgs(Guid id)
		{
			_id = id;
		}

		public Guid Id
		{
			get { return _id; }
		}
	}

	public class ClientTools
	{
		private const string DefaultExt = "ipfg";
		public const int _STRINGLENGTHLIMIT = 50;

		/// <summary>
		/// The single instance serves only as the sender of the static events.
		/// </summary>
		private static readonly ClientTools _instance = new ClientTools();

		/// <summary>
		/// Dates before this count as unset in GetDateLastFitting and GetDateCreated.
		/// </summary>
		private static readonly DateTime _minPlausibleDate = new DateTime(2004, 1, 1);
		private static Guid _selectedPatientID = Guid.Empty;
		/// <summary>
		/// True if selection is performed at this moment (selection request is in the queue)
		/// </summary>
		private static bool _selectingPatient = false;
		private static bool _saveCurrentPatient = true;

		private ClientTools() { }

		public static event EventHandler SelectedPatientChanging;
		public static event EventHandler SelectedPatientChanged;
		public static event NewPatientSearchResultHandler NewPatientSearchResult;
		public static event PatientAddedHandler PatientAdded;
		public static event EventHandler SelectedPatientUpdated;
		public static event PatientDeletedHandler PatientDeleted;
		public static event PatientExportedHandler PatientExported;
		public static event PatientImportedHandler PatientImported;
		public static event PatientImportedHandler PatientImportHISettingFailed;

		/// <summary>
		/// Selecting and Unselecting of the patient is processed in 2 different ways durind the configuration process
		/// </summary>
		public static Guid SelectedPatientID
		{
			set { SetSelectedPatientID(null, value); }
			get { return _selectedPatientID; }
		}

		/// <summary>
		/// Selecting a patient is processed in a longer way, than unselecting.
		/// Causes the default device to be selected.
		/// Note: there is no possibility to unselect a patient without loading default device.
		/// The data which can be loaded in a default device is what the fitter can see if he starts
		/// fitting without selecting a patient.
		/// </summary>
		public static void SetSelectedPatientID(VersionInt patAppVersion, Guid patientId)
		{
			// Nothing happens when the requested ID is already selected, so selecting the same
			// client twice never fires SelectedPatientChanged and never asks about saving.
			if (_selectedPatientID != patientId)
			{
			    using (MeasureTime mt = new MeasureTime(MeasureTime.Types.SelectClient))
			    {
			        // The SelectingPatient flag stays true for the whole selection, including any
			        // save prompt or loading message shown by SetSelectedPatient; the finally
			        // block clears it on every path.
			        _selectingPatient = true;
			        bool success = false;
			        try
			        {
			            success = SetSelectedPatient(patAppVersion, patientId);
			            if (success)
			            {
			                // The stored ID changes only after SetSelectedPatient reports success.
			                // If the user cancels saving the previous client, the old selection
			                // stays as it was.
			                _selectedPatientID = patientId;
			            }
			        }
			        catch (Exception)
			        {
			            // A failed load has already been handled by SetSelectedPatient, either by
			            // deleting the entry or by releasing the current patient. Here the stored
			            // ID is reset to match, and the exception is swallowed, so callers are not
			            // told about the failure.
			            if (_selectedPatientID == Guid.Empty)
			            {
			                // if there was no patient selected, stay in the unselected state
			                return;
			            }
			            // otherwise unselect patient anyway and let listeners know the selection changed
			            _selectedPatientID = Guid.Empty;
			            success = true;
			        }
			        finally
			        {
			            _selectingPatient = false;
			        }
			        // The change event fires outside the try block, so an exception thrown by a
			        // handler reaches the caller instead of being treated as a failed selection.
			        if (success)
			        {
			            OnSelectedPatientChanged();
			        }
			    }
			}
		}

		/// <summary>
		/// Method not for common use. Used for autotest package.
		/// </summary>
		public static ICurrentPatient InitNoahPatient()
		{
			Trace.Assert(_selectedPatientID.Equals(Guid.Empty), "InitNoahPatient()");
			ICurrentPatient patient = FittingUtils.PatientNode.GetCurrentPatient(Guid.Empty);
			IPersonalData pd = patient.GetPersonalData();
			_selectedPatientID = pd.PatientID;
			OnSelectedPatientChanged();
			return patient;
		}

		// Read only properties

		public static bool SelectingPatient
		{
			get { return _selectingPatient; }
		}

		/// <summary>
		/// Causes the default device to be selected. 
		/// Note: there is no possibility to unselect a patient without loading default device.
		/// The data which can be loaded in a default device is what the fitter can see if he starts
		/// fitting without selecting a patient.
		/// </summary>
		/// <returns></returns>
		public static bool UnSelectPatient()
		{
			SelectedPatientID = Guid.Empty;
			return ! HasPatientSelected;
		}

		public static bool HasPatientSelected
		{
			get { return SelectedPatientID != Guid.Empty; }
		}

		public static uint NumberOfPatients
		{
			get { return FittingUtils.PatientNode.GetNumberOfPatients(); }
		}

		/// <summary>
		/// Make sure that the user really want's to leave the current 
		/// patient select a new patient or create a new patient.
		/// 
		/// When the user wants to load changes form a newly opened / created patient
		/// we ask the user if he really wants to discard the current patient.
		/// </summary>
		private static bool SaveToDB()
		{
			bool result = true;
			// _saveCurrentPatient is turned off only around the UnSelectPatient call in
			// SaveToDBNewClient, so the discarded client is dropped without a second save prompt.
			if (!_saveCurrentPatient)
			{
				return true;
			}
			if (CommonData.HasUnsavedData())
			{
				Save saveEventArgs = CommonData.QueryAndSave(false);
				// All of these must hold before switching: a non-null result, a database save and
				// a hearing-instrument save on both sides, and no cancellation. Any failed
				// condition keeps the current client selected.
				if (saveEventArgs == null || !saveEventArgs.Db || !saveEventArgs.Hi[Side.Left] || !saveEventArgs.Hi[Side.Right] || saveEventArgs.Cancel)
				{
					// Saving not permitted or cancled. Do not update screens --> otherwise current patient is unselected
					if (saveEventArgs != null && saveEventArgs.Cancel)
					{
						// But if user cancled save operation, we need to notify screens that something has changed,
						// otherwise screens could still be in busy state
						using (AppCursor.Wait())
						{
							// set the cursor to busy for the opening screen
							CommonData.NotifyUpdateScreens(Command.SelectPatient); // notify all other screens that something has changed
						}
					}
					result = false;
				}
				else if (saveEventArgs.NotSaved)
				{
					ICurrentPatient cp = FittingUtils.PatientNode.GetCurrentPatient(SelectedPatientID);
					cp.GetPersonalData();
					UpdateSelectedPatientData();
				}
			}
			return result;
		}

		/// <summary>
		/// Save the patient information to DB
		/// </summary>
		/// <param name="pdNew">New patient information</param>
		/// <returns></returns>
		public static bool SaveToDBNewClient(IPersonalData pdNew)
		{
			if (pdNew == null)
			{
				return false;
			}

			bool creatingNew = HasPatientSelected;

			// Initialize a new patient if none is selected
			if (!HasPatientSelected)
			{
				CreateNewPatient(pdNew);
			}

			// This prompt covers both the client just created above and the changes on the
			// selected one. A cancel or failure returns false.
			Save saveEventArgs = CommonData.QueryAndSave(false);
			if (saveEventArgs == null || !saveEventArgs.Db || !saveEventArgs.Hi[Side.Left] || !saveEventArgs.Hi[Side.Right] || saveEventArgs.Cancel)
			{
				// Saving not permitted or cancled. Do not update screens --> otherwise current patient is unselected
				if (saveEventArgs != null && saveEventArgs.Cancel)
				{
					// But if user cancled save operation, we need to notify screens that something has changed,
					// otherwise screens could still be in busy state
					using (AppCursor.Wait())
					{
						// set the cursor to busy for the opening screen
						CommonData.NotifyUpdateScreens(Command.SelectPatient); // notify all other screens that something has changed
						if (!creatingNew)
						{
							ForceDeleteSelectedPatient();
						}
					}
				}
				return false;
			}

			if (saveEventArgs.NotSaved)
			{
				if (!creatingNew)
				{
					ForceDeleteSelectedPatient();
				}
				else
				{
					// The save guard is lifted so that unselecting does not ask again about the
					// changes the user just declined to save.
					_saveCurrentPatient = false;
					UnSelectPatient();
					_saveCurrentPatient = true;
				}
			}
			else
			{
				// this ensures, that any changes on the client screen are stored in the database
				if (creatingNew && CommonData.HasUnsavedData())
				{
					UpdateSelectedPatient(pdNew);
				}
			}
			return true;
		}

		public static void CreateNewPatient(IPersonalData pdNew)
		{
			ICurrentPatient cp = FittingUtils.PatientNode.CreateNewPatient();
			IPersonalData pd = cp.GetPersonalData();
			CopyPublicPersonalData(pdNew, pd);
			cp.UpdatePersonalData();
			// The new record is written before PatientAdded and the selection run, so listeners
			// and the selection load find it in the database.
			cp.SaveToDB(false);
			if (PatientAdded != null)
			{
				PatientAdded(_instance, new PatientEventArgs(pd));
			}
			// The command history is cleared before the new client is selected, so earlier
			// commands do not apply to it.
			CommonData.CommandNode.DeleteCommands();
			SelectedPatientID = pd.PatientID;
			FittingUtils.FacadeRoot.SetFlags(Command.Save, Side.Both);
		}

		public static void UpdateSelectedPatient(IPersonalData pdNew)
		{
			ICurrentPatient cp = FittingUtils.CurrentPatient;
			IPersonalData pd = cp.GetPersonalData();
			CopyPublicPersonalData(pdNew, pd);
			UpdateSelectedPatientData();
		}

		public static void UpdateSelectedPatientData()
		{
			// The personal data are written inside an UpdateClientData command covering both
			// sides; the scope ends before SelectedPatientUpdated is raised.
			using (CommonData.FacadeRoot.Command(Command.UpdateClientData, Side.Both, true))
				FittingUtils.CurrentPatient.UpdatePersonalData();
			if (SelectedPatientUpdated != null)
			{
				SelectedPatientUpdated(_instance, EventArgs.Empty);
			}

		}

		public static bool DeleteSelectedPatient()
		{
			if (CommonData.AnyPatientSelected) //check if a patient has been selected
			{
				IPersonalData pd = FittingUtils.CurrentPatient.GetPersonalData();
				if (MsgBox.Show(GuiStrings.GetString("Msg.DeleteClient", new object[] { pd.FirstName, pd.LastName }),
					GuiStrings.GetString("Caption.DeleteClient"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// at this point we know that the fitter really wants to delete the patient
					DeletePatient(pd.PatientID);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Force deletion of the current client without asking the fitter.
		/// This is necessary when a client was added, but the fitter taps
		/// on "Cancel" button in the import client screen.
		/// </summary>
		/// <returns></returns>
		private static bool ForceDeleteSelectedPatient()
		{
			if (HasPatientSelected)
			{
				IPersonalData pd = FittingUtils.CurrentPatient.GetPersonalData();
				DeletePatient(pd.PatientID);
				return true;
			}
			return false;
		}

		public static void Search(PatientQueryFields patientQueryField, object entryData)
		{
			// An empty search string returns without clearing or replacing the current result
			// list. Non-string entries are cast directly, so DateOfLastVisit and BirthDate need a
			// DateTime.
			if (entryData is String && entryData as string == string.Empty)
			{
				return;
			}
			ClearAllPatients();
			IPatientNode patientNodeFacade = FittingUtils.PatientNode;
			IPatientComplexQuery patientQuery = patientNodeFacade.CreateNewQuery();
			IPersonalData[] pdArray = null;
			switch (patientQueryField)
			{
				case PatientQueryFields.PatientNumber:
					// The stored patient numbers are kept in untrimmed form, so the typed number
					// is converted before the equality match.
					patientQuery.Add(PatientQueryFields.PatientNumber, PatientQueryOperators.Equal, PersonalData.UntrimStandAlonePatientNumber(entryData as string));
					break;
				case PatientQueryFields.FamilyName:
					patientQuery.Add(PatientQueryFields.FamilyName, PatientQueryOperators.ApproximateMatch, entryData as string);
					break;
				case PatientQueryFields.DateOfLastVisit:
					// The two conditions select the whole day. For 2015-03-10 00:00 the range is
					// from 2015-03-10 00:00 up to but not including 2015-03-11 00:00, which also
					// matches visits with a time of day.
					patientQuery.Add(PatientQueryFields.DateOfLastVisit, PatientQueryOperators.GreaterThanEqual, (DateTime)entryData);
					patientQuery.Add(ComplexQueryLogicalOperators.And, PatientQueryFields.DateOfLastVisit, PatientQueryOperators.LessThan, ((DateTime)entryData).AddDays(1));
					break;
				case PatientQueryFields.BirthDate:
					patientQuery.Add(PatientQueryFields.BirthDate, PatientQueryOperators.Equal, (DateTime)entryData);
					break;
				case PatientQueryFields.IdentificationNumber:
					// No condition is added, so the query stays empty, nothing is executed, and a
					// null result causes no search event.
					break;
			}
			// An empty query is never executed. pdArray stays null, and PatientNewSearchResult
			// ignores null.
			if (patientQuery.Query.Length > 0)
			{
				pdArray = patientNodeFacade.ExecuteQuery(patientQuery);
			}
			PatientNewSearchResult(pdArray);
		}

		public static void SearchAll()
		{
			PatientNewSearchResult(GetPatientsPersonalData());
		}

		public static void ExportSelectedPatient(bool anonymize)
		{
			IPersonalData pd = FittingUtils.CurrentPatient.GetPersonalData();
			using (SaveFileDialog saveFileDlg = new SaveFileDialog())
			{
				using (AppCursor.Wait())
				{
					saveFileDlg.Title = anonymize ? GuiStrings.GetString("Caption.ExportFile") + " " + GuiStrings.GetString("Caption.Anonymized") : GuiStrings.GetString("Caption.ExportFile");
					saveFileDlg.Filter = String.Format(GuiStrings.GetString("Caption.IpfgClientFileFilter") + " (*.{0})|*.{0}|All files (*.*)|*.*", DefaultExt);
					saveFileDlg.FilterIndex = 1;
					saveFileDlg.DefaultExt = DefaultExt;

					if (anonymize)
					{
						// The anonymized name uses the first character of the last name plus the
						// patient number; for "van Dijk" and 1234 it is "v_1234". An empty last
						// name makes Substring throw.
						saveFileDlg.FileName = pd.LastName.Replace(' ', '_').Substring(0, 1) + "_" + pd.PatientNumber;
					}
					else
					{
						saveFileDlg.FileName = pd.LastName.Replace(' ', '_');
						if (pd.FirstName != "")
						{
							saveFileDlg.FileName += "_" + pd.FirstName.Replace(' ', '_');
						}
					}
					// An empty result from ValidateFileName means the probe location could not be
					// written. The dialog then opens with no suggested name.
					saveFileDlg.FileName = ValidateFileName(saveFileDlg.FileName, saveFileDlg.DefaultExt, false);
				}//using (AppCursor.Wait())

				if (saveFileDlg.ShowDialog(MainFrame.Instance) == DialogResult.OK)
				{
					FittingUtils.PatientNode.DumpPatientsToFile(new[] { pd }, saveFileDlg.FileName, anonymize);
					// Logging failures are swallowed so that a completed export is still reported
					// through PatientExported.
					try
					{
						if (GuiConfig.LogAllFittingActions)
						{
							FALogHelper.TraceCommand((CommandKey)TraceAction.ExportClient, null, new TraceParam("GUID", pd.PatientID.ToString()));
						}
					}
					catch { }
					if (PatientExported != null)
					{
						PatientExported(_instance, null);
					}
				}
			}
		}

		public static void ImportPatients(IPersonalData[] patientList)
		{
			if(patientList != null && PatientImported != null)
			{
				PatientImported(_instance, new PatientImportEventArgs(patientList));
			}
		}

		public static void PatientNewSearchResult(IPersonalData[] patientList)
		{
			if (patientList != null && NewPatientSearchResult != null)
			{
				NewPatientSearchResult(_instance, new PatientsEventArgs(patientList));
			}
		}

		public static void ImportPatients()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			try
			{
				IPersonalData[] pdArray = null;
				openFileDialog.Title = GuiStrings.GetString("Caption.ImportFile");
				openFileDialog.Filter = string.Format(GuiStrings.GetString("Caption.IpfgClientFileFilter") + " (*." + "{0}" + ")|*." + "{0}", DefaultExt);
				openFileDialog.Multiselect = false;
				openFileDialog.FilterIndex = 1;
				openFileDialog.DefaultExt = DefaultExt;

				if (openFileDialog.ShowDialog(MainFrame.Instance) == DialogResult.OK)
				{
                    IDictionary<Guid, VersionInt> patientVersions = new Dictionary<Guid, VersionInt>();
					// The conflict and HI-setting handlers are attached only while the file is
					// loaded. If loading throws, the detach lines are skipped and the handlers
					// stay attached.
					FittingUtils.PatientNode.OnPatientImportConflictEvent += PatientNode_OnPatientImportConflictEvent;
					FittingUtils.PatientNode.OnImportHISettingFailedEvent += PatientNode_OnImportHISettingFailedEvent;
                    pdArray = FittingUtils.PatientNode.LoadPatientsFromFile(openFileDialog.FileName, patientVersions);
					FittingUtils.PatientNode.OnImportHISettingFailedEvent -= PatientNode_OnImportHISettingFailedEvent;
					FittingUtils.PatientNode.OnPatientImportConflictEvent -= PatientNode_OnPatientImportConflictEvent;
					if (pdArray != null && pdArray.Length >= 0 && PatientImported != null)
					{
                        PatientImported(_instance, new PatientImportEventArgs(pdArray, patientVersions));
						string issueText = string.Empty;
						// Only the first imported client is checked for its fitting version and
						// then selected.
						Guid patientID = (pdArray.Length > 0 && pdArray[0] != null) ? pdArray[0].PatientID : Guid.Empty;
						if ((patientID != Guid.Empty) && (!FittingUtils.PatientNode.GetCurrentPatient(patientID).GetCurrentHiNode().IsFittingVersionValid(ref issueText)))
						{
							MsgBox.Show(ComposeVersionError(issueText), GuiStrings.GetString("Msg.Successful"), MessageBoxButtons.OK);
						}
						if (patientID != Guid.Empty)
						{
							// Selecting the imported client can trigger the save prompt for the
							// client currently open.
							SelectedPatientID = patientID;
						}
					}
				}
			}
			catch (ElrotoException elrotoEx)
			{
				string elrotoExceptionString = ((IExceptionProcessing)CommonData.FacadeRoot).GetExceptionString(elrotoEx);
				string repText  = String.Empty;
				// The exception text equal to the raw message means the facade has no mapped text
				// for it. The file extension then decides between the wrong-extension message and
				// the corrupt-file message.
				if (elrotoExceptionString == elrotoEx.Message)
				{
					// not a known ElrotoException
					if (!openFileDialog.FileName.EndsWith(DefaultExt))
					{
						repText = GuiStrings.GetString("Msg.PatientImportFailed");
						repText += "\n\n";
						repText += GuiStrings.GetString("Msg.ExtensionIpfg");
					}
					else
					{
						repText = GuiStrings.GetString("Msg.FileCorrupt");
					}
				}
				else
				{
					// known ElrotoException
					repText = GuiStrings.GetString(elrotoExceptionString);
				}
				MsgBox.Show(repText, GuiStrings.GetString("Msg.Failed"), MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
			}
			finally
			{
				openFileDialog.Dispose();
			}
		}


		private static string ComposeVersionError(string version)
		{
			if (string.IsNullOrEmpty(version))
			{
				return string.Empty;
			}
			return GuiStrings.GetString("Msg.ClientFittedWithHigherAppVersion") 
				+ " " + GuiStrings.GetString("FacadeClientType.iPFG") 
				+ " " + version + Environment.NewLine;
		}

        private static string ComposeVersionError(VersionInt version)
        {
            if (version == null)
            {
                return string.Empty;
            }
			// Only minor and NonFunctional are shown; 3.7 gives "3.7".
			byte minor = version.Minor;
			return ComposeVersionError(minor.ToString() + '.' + version.NonFunctional.ToString());
		}

		public static void ExportToNoah()
		{
			using (AppCursor.Wait())
			{
				IPersonalData patient = (FittingUtils.CurrentPatient != null) ? FittingUtils.CurrentPatient.GetPersonalData() : null;
				string patientGuid = (patient != null) ? patient.PatientID.ToString() : string.Empty;

				Process noahExport = null;
				
				try
				{
					string appVersionStr;
					VersionInt appVersion = CommonData.FacadeRoot.GetHiNode().AppVersion;
					appVersionStr = appVersion.Minor.ToString() + '.' + appVersion.NonFunctional.ToString();
					// The export tool gets the patient GUID (empty when no client is loaded), the
					// main window handle as parent, the client type and the version as
					// command-line switches.
					noahExport = Process.Start(
						ApplicationEnvironment.Instance.BaseDirectory.TrimEnd('\\') + @"\IpfgNoahExport.exe",
						"/patient:" + patientGuid + " " +
						"/parent:" + MainFrame.Instance.Handle + " " +
						"/client:" + CommonData.FacadeRoot.GetContextNode().GetEnvironment().ClientType + " " +
						"/version:" + appVersionStr
						);
				}
				catch (Exception exception)
				{
					MsgBox.Show(((IExceptionProcessing)CommonData.FacadeRoot).GetExceptionString(exception), GuiStrings.GetString("Msg.Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				// The tool is polled every 300 ms while the message loop keeps running, so the UI
				// stays responsive but blocked in this call until the tool exits. The loop is
				// skipped when the start failed.
				while (noahExport != null && !noahExport.WaitForExit(300))  // check if finished
				{
					Application.DoEvents();
				}
			}
		}

		public static void ClearAllPatients()
		{
		}

		public static DateTime GetDateLastFitting(IPersonalData pd)
		{
			// When a hearing-instrument model is recorded on either side, an implausible
			// last-fitting date is shown as now. Otherwise the creation date is used.
			if (!string.IsNullOrEmpty(pd.HiModelLeft.Name) || !string.IsNullOrEmpty(pd.HiModelRight.Name))
			{
				// _minPlausibleDate is 2004-01-01; earlier values count as unset.
				return (pd.DateLastFitting < _minPlausibleDate) ? DateTime.Now : pd.DateLastFitting;
			}
			else
			{
				return (pd.DateLastFitting < _minPlausibleDate) ? pd.DateCreated : pd.DateLastFitting;
			}
		}

		public static string GetDateCreated(IPersonalData pd)
		{
			return (pd.DateLastFitting > _minPlausibleDate) ? pd.DateCreated.ToShortDateString() : "";
		}

		public static void CopyPublicPersonalData(IPersonalData src, IPersonalData dst)
		{
			dst.FirstName = src.FirstName;
			dst.LastName = src.LastName;
			dst.Address1 = src.Address1;
			dst.Address2 = src.Address2;
			dst.Address3 = src.Address3;
			dst.WorkPhone = src.WorkPhone;
			dst.BirthDate = src.BirthDate;
			dst.Gender = src.Gender;
			dst.Notes = src.Notes;
		}

		/// <summary>
		/// Limit the names to 50 characters
		/// </summary>
		/// <param name="textEntry"></param>
		/// <returns></returns>
		internal static string LimitTextChars(string textEntry)
		{
			return LimitTextChars(textEntry, _STRINGLENGTHLIMIT);
		}

		internal static string LimitTextChars(string textEntry, int limit)
		{
			if (textEntry.Length >= limit)
			{
				// The result never exceeds the limit. With limit 50, a 50-character entry becomes
				// 49 characters plus "~", so exactly 50 characters are also shortened.
				return textEntry.Substring(0, limit - 1) + "~";
			}
			return textEntry;
		}

		/// <summary>
		/// Limit the names to 50 characters
		/// </summary>
		/// <param name="fname"></param>
		/// <param name="lname"></param>
		/// <returns></returns>
		internal static string LimitTextChars(string fname, string lname)
		{
			String ln = lname, fn;

			// Up to three characters of the first name are reserved. With a 60-character last name
			// and first name "Anna", the last name becomes 46 characters plus "~" (47), and the
			// first name gets 3 characters, cut to "An~".
			var firstLetters = fname.Length < 3 ? fname.Length : 3;
			if (lname.Length > _STRINGLENGTHLIMIT - firstLetters)
			{
				ln = lname.Substring(0, _STRINGLENGTHLIMIT - firstLetters - 1) + "~";
			}
			// The combined name plus first name stays at or below 50 characters, not counting the
			// ", " separator.
			fn = fname.Substring(0, Math.Min(fname.Length, _STRINGLENGTHLIMIT - ln.Length));
			if (fn.Length < fname.Length)
			{
				// An empty fname gives an empty fn and no cut, so this Substring is only reached
				// with at least one character.
				fn = fn.Substring(0, fn.Length - 1) + "~";
			}

			return ln + ", " + fn;
		}

		private static void OnSelectedPatientChanging()
		{
			if (SelectedPatientChanging != null)
			{
				SelectedPatientChanging(_instance, EventArgs.Empty);
			}
		}

		private static void OnSelectedPatientChanged()
		{
			if (SelectedPatientChanged != null)
			{
				SelectedPatientChanged(_instance, EventArgs.Empty);
			}
		}

		private static void DeletePatient(Guid guid)
		{
			FittingUtils.PatientNode.RemovePatient(guid);
			SelectedPatientID = Guid.Empty;
			if (PatientDeleted != null)
			{
				PatientDeleted(_instance, new GuidEventArgs(guid));
			}			
		}

		// ------------------ Miscellaneous ------------------

		private static bool SetSelectedPatient(VersionInt patAppVersion, Guid guid)
		{
			// The check is repeated here because this method also decides whether the outgoing
			// client must be saved; with nothing selected there is nothing to lose.
			bool result = true;
			if (!guid.Equals(SelectedPatientID))
			{
				if (SelectedPatientID != Guid.Empty) //Make sure that we have something to loose.
				{
					// A false result from SaveToDB, meaning the save was cancelled or not
					// permitted, stops the switch before SelectedPatientChanging is raised.
					result = SaveToDB();
				}
				if (result)
				{
					// Listeners get SelectedPatientChanging before the current patient is released
					// or replaced, so they can still read the outgoing client.
					OnSelectedPatientChanging();
					if (guid == Guid.Empty) //Unselect the Patient
					{
						FittingUtils.PatientNode.ReleaseCurrentPatient();
					}
					else // Select a patient
					{
						try
						{
						    using (BusyMessage.ShowClientScreenMessage(GuiStrings.GetString("Msg.LoadingClientData")))
						    {
						        using (CommonData.FacadeRoot.Command(Command.SelectPatient, Side.Both, false))
						        {
						            // The returned patient is not used here; the call loads it as
						            // the current patient inside the SelectPatient command scope.
						            FittingUtils.PatientNode.GetCurrentPatient(guid);
						        }
						    }
						}
                        catch (Exception ex)
						{
                            // the currently selected client seems to be incomplete
							// let the user know about this problem and give him a way to handle the patient;
							// either he keeps it in the patient list to archive it, or he removes it because 
							// it contains obviously corrupted data
							DialogResult dlgRes = MsgBox.Show(GuiStrings.GetString(
								((IExceptionProcessing)CommonData.FacadeRoot).GetExceptionString(ex)
								) + Environment.NewLine + Environment.NewLine 
								+ ComposeVersionError(patAppVersion) +  Environment.NewLine
								+ GuiStrings.GetString("Msg.QuestionRemoveEntry"),
								GuiStrings.GetString("Caption.SelectClient"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
							// In both branches the current patient is left unloaded. Rethrowing
							// then lets SetSelectedPatientID clear the stored ID.
							if (dlgRes == DialogResult.Yes)
							{
								// user doesn't want the imcomplete client in his patient list
								DeletePatient(guid);
							}
							else
							{
								// user wants the imcomplete client in his patient list
								// we have to do an "un-select" at this point
                                FittingUtils.PatientNode.ReleaseCurrentPatient();
							}
                            // anyway we have to cancel the current selecting
							throw;
						}
					}
				}
			}
			return result;
		}

		private static string ValidateFileName(string fileName, string extension, bool hasDir)
		{
			if (!string.IsNullOrEmpty(fileName))
			{
				// see @ http://msdn.microsoft.com/en-us/library/windows/desktop/aa365247.aspx#naming_conventions
				foreach (char invalidChar in new char[] {'/','*','?','"','<','>','|'}) // '\\', ':' omitted
				{
					fileName = fileName.Replace(invalidChar, '_');
				}
				if (!hasDir)
				{
					fileName = fileName.Replace('\\', '_').Replace(':', '_');
				}
				string path = fileName;
				bool alreadyExists = false;
				bool writable = false;
				try
				{
					if (!hasDir)
					{
						// assuming user (inclusively wrong) didn't type any other path prefix
						path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).TrimEnd('\\') + '\\' + fileName;
						if (!string.IsNullOrEmpty(extension))
						{
							path += ('.' + extension);
						}
					}
					alreadyExists = File.Exists(path);
					writable = alreadyExists;
					if ( ! writable)
					{   // could throw Directory/FileNotFoundException or UnauthorizedAccessException
						// Writability is tested by creating the file. A file created only for the
						// probe is deleted afterwards; an existing file is taken as writable
						// without being opened.
						StreamWriter sw = new StreamWriter(path);
						sw.WriteLine(path);
						sw.Close();
						writable = true;
					}
				}
				catch { /* ignored */ }
				if ( ! writable)
				{
					fileName = string.Empty;
				}
				else if ( ! alreadyExists)
				{
					try
					{
						File.Delete(path);
					}
					catch { /* ignored */ }
				}
			}
			return fileName;
		}

		private static IPersonalData[] GetPatientsPersonalData()
		{
			IPersonalDataIterator it = FittingUtils.PatientNode.GetPersonalDataIterator();
			IPersonalData[] pdArray = it.GetAll();
			return pdArray;
		}

		private static void PatientNode_OnPatientImportConflictEvent(object sender, ZalleRo.AppPlatform.Patients.PatientRecordConflictEventArgs e)
		{
			if (e.ConflictType == ZalleRo.AppPlatform.Patients.PatientRecordConflictType.ClientDataNewer)
			{
				// The patient record already exists but the data in the ipfg file are newer.

				// Don't overwrite the patient record
				FittingUtils.PatientNode.OverwritePatientRecord = false;
				return;
			}

			if (e.ConflictType == ZalleRo.AppPlatform.Patients.PatientRecordConflictType.ClientDataOlder)
			{
				// The patient record already exists and the data in the ipfg file is older.

				// Don't overwrite the patient record
				FittingUtils.PatientNode.OverwritePatientRecord = false;
			}
		}

		private static void PatientNode_OnImportHISettingFailedEvent(object sender, PatientImportEventArgs e)
		{
			if(PatientImportHISettingFailed != null)
			{
				// The event is raised with the patient node as sender, not this class. The error
				// box appears only when the failure names a client.
				PatientImportHISettingFailed(sender,e);
			}
			if (e.PersonalData != null && e.PersonalData.Length > 0)
			{
				MsgBox.Show(GuiStrings.GetString("Msg.ImportHISettingFailed", e.PersonalData[0].FirstName, e.PersonalData[0].LastName),
					GuiStrings.GetString("Caption.ImportHISettingFailed"), MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

	}
}
