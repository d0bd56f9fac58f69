using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using ZalleRo.FittingApp;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.DataLoggingManager;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Summary description for DataLoggingTools.
	/// </summary>
	public class DataLoggingTools
	{
		/// <summary>
		/// ID of the Activity "Program Activity Summary", cannot be used as program ID
		/// </summary>
		public const ushort IdProgramActivitySummary = 0xFFFE;

		/// <summary>
		/// Disabled color
		/// </summary>
		public static Color DisabledColor = Color.Gray;

		/// <summary>
		/// Serial numbers of instruments whose logging data has been shown. Being static, it spans
		/// patients for the process lifetime, and this class only adds entries.
		/// </summary>
		private static ArrayList _loggingDataDisplayed = new ArrayList(2);

		/// <summary>
		/// true if datalogging should be read from hi, false to get data from snapshot
		/// ReadDataLoggingDataFromHI
		/// </summary>
		public static bool ReadDataLoggingDataFromHI
		{
			get
			{
                // The instrument is read unless the DisableReadStatus setting is true; otherwise
                // the snapshot is used.
                return !ResourceAccess.Instance.HipConfiguration.GetBoolSettingValue("DisableReadStatus", new bool[1]);
			}
		}

		/// <summary>
		/// CheckDataLogging
		/// </summary>
		/// <returns></returns>
		public static DataLoggingHelper CheckDataLogging()
		{
			DataLoggingHelper dlHelper = new DataLoggingHelper();

			bool checkDataLogging = ReadDataLoggingDataFromHI;
			// One entry per side, indexed by Side.
			ResultBoxIcon[] iconsReminder = { ResultBoxIcon.Warning, ResultBoxIcon.Warning };
			bool[] success = { true, true };
			string[] resultMessages = { "", "" };

			bool[] formattingRequired = new bool[] { false, false };

			// Only the current fitting's sides are read; the side loop further down still walks
			// both sides.
			Side sides = FittingUtils.CurrentFitting.Side; // only get datalogging data of current Hi(s)
			// Holds the last per-side read result across the loop, and that one object is what the
			// format dialog receives.
			ReadNvmResult readResult = null;

			IWorkflowContext wfc = null;
			// The upgrade check runs only when reading from the instrument. A mandatory or
			// recommended upgrade on any side shows the workflow result and returns null before
			// any read.
			if (checkDataLogging)
			{
				// Firmware UpData required?
				wfc = FittingUtils.FacadeRoot.PrepareWorkflow(TaskGroupDefinition.MYSELF, sides, /*ShowWarnings*/false, /*DoUpdate*/true);
				foreach (ESide eSide in sides)
				{
					Side side = eSide;
					if (wfc.Result.ex[side] != null)
					{
						if (wfc.Result.ex[side] is UpgradeMandatoryException
							|| wfc.Result.ex[side] is UpgradeRecommendedException)
						{
							FittingTools.ShowResult(wfc.Result,
								sides,
								GuiStrings.GetString("FirmwareUpgrade.Caption"));
							return null;
						}
					}
				}
			}
			else
			{
				// With snapshot data both sides start as failed, so the result box below always
				// appears and learnt values are never applied on this path.
				success = new bool[] { false, false };
			}
			using (AppCursor tempCursor = AppCursor.Wait())
			{
				if (checkDataLogging)
				{
					// The return value is not used here; each side's result is fetched inside the
					// loop.
					dlHelper.GetReadStatusResult(wfc, sides, /*showExceptions*/ true);
				}

				// Walks both sides, not only the fitted ones. A side without a current fitting
				// keeps success true, an empty message and a warning icon, so the checks below
				// also test for a fitting.
				foreach (ESide eSide in Side.Sides)
				{
					Side side = (Side)eSide;

					if (FittingTools.GetCurrentFitting(side) != null)
					{
						resultMessages[side] = checkDataLogging ? GuiStrings.GetString("Msg.Successful") : "DataLogging data from Snapshot";
						iconsReminder[side] = ResultBoxIcon.Check;

						// A side with logging disabled is not read and reports a warning.
						if (!FittingUtils.CurrentPatient.GetCurrentFitting(side).DataLoggingInterface.Enabled)
						{
							iconsReminder[side] = ResultBoxIcon.Warning;
							success[side] = false;
							resultMessages[side] = GuiStrings.GetString("Msg.DataLoggingDisabled");
							continue;
						}

						if (checkDataLogging)
						{
							readResult = dlHelper.GetReadStatusResult(wfc, side, /*showExceptions*/ true);
						}
						if (readResult != null && readResult.Exception[side] != null)
						{
							// FormattingRequired is also used for hp binaural data
							if (readResult.Exception[side].Message == "Msg.FormattingRequired")
							{
								// Only collected here, and handled after the loop once the wait
								// cursor is gone.
								formattingRequired[side] = true;
							}
							iconsReminder[side] = ResultBoxIcon.Error;
							success[side] = false;
							resultMessages[side] = GuiTools.FormatMessage(readResult.Exception[side]);
							continue;
						}
						else if (!dlHelper.HasLoggingData(side))
						{
							iconsReminder[side] = ResultBoxIcon.Warning;
							success[side] = false;
							resultMessages[side] = GuiStrings.GetString("Msg.NoValidLoggingData");
						}
					}
				}
			} //using cursor

			// format required?
			if (formattingRequired[Side.Left] ||
				formattingRequired[Side.Right])
			{
				FittingTools.ShowHiFormatDialog(readResult, formattingRequired, false);
				return null;
			}

			// Apply learnt values?
			if (success[Side.Left] || success[Side.Right])
			{
				if (dlHelper.DLProvider(Side.Both).ApplicableLearntValuesAvailable && HasFittingChangedBeforeApply)
				{
					AskForApplyLearntAverageVolCorr();
				}
				else
				{
					CheckForApplyLearntAverageVolCorr(wfc, sides, false);
				}
			}

			// Check if datalogging data are readable or emulation mode is active
			ResultBoxButtons dataSourceButton = ResultBoxButtons.OK;

			if (!success[Side.Left] || !success[Side.Right])
			{
				string resultMessage = "";
				bool emulation = GuiConfig.EnableDataLoggingSimulationMode;
				// && binds tighter than ||, so this asks whether some side both succeeded and is
				// fitted. If one did, the box only reports and no source question is asked.
				if (success[Side.Right] && FittingTools.GetCurrentFitting(Side.Right) != null ||
					success[Side.Left] && FittingTools.GetCurrentFitting(Side.Left) != null
					)
				{
					// one hi was successful => no further action
				}
				else
				{
					// The snapshot is offered only if it holds data for the fitted sides, and
					// emulation only if enabled. With neither, only OK is shown.
					if (!checkDataLogging && dlHelper.HasLoggingData(FittingUtils.CurrentFitting.Side))
					{
						resultMessage = "Do you want to continue with the Snapshot data?";
						dataSourceButton = ResultBoxButtons.YesNo;
					}
					else if (emulation)
					{
						resultMessage = GuiStrings.GetString("Msg.DataLoggingEmulation");
						dataSourceButton = ResultBoxButtons.YesNo;
					}
				}

				// Button2 is the default, so Enter selects No when Yes/No is shown.
				switch (ResultBox.Show(GuiStrings.GetString("DataLogging"),
							resultMessages[Side.Left], resultMessages[Side.Right],
							iconsReminder[Side.Left], iconsReminder[Side.Right],
							resultMessage, dataSourceButton, ResultBoxDefaultButton.Button2))
				{
					// Yes confirms the offered source: the snapshot when not reading the
					// instrument, otherwise emulation if enabled, else cancel.
					case DialogResult.Yes:
						if (!checkDataLogging)
						{
							dlHelper.DataSource = DataLoggingDataSource.Snapshot;
						}
						else if (emulation)
						{
							dlHelper.DataSource = DataLoggingDataSource.Emulation;
						}
						else
						{
							return null;
						}
						break;
					// No switches to the history only outside the wizard, with history enabled and
					// data read from the instrument; otherwise the whole check is cancelled.
					case DialogResult.No:
						if (!CommonData.IsWizard && GuiOption.HasDataLoggingHistory && checkDataLogging == true)
						{
							dlHelper.DataSource = DataLoggingDataSource.DataLoggingHistory;
						}
						else
						{
							return null;
						}
						break;
					// If no fitted side succeeded, fall back to the history (null if it has no
					// sessions), then to the snapshot, else cancel.
					default:
						dlHelper.DataSource = DataLoggingDataSource.Unknown;

						if (success[Side.Right] && FittingTools.GetCurrentFitting(Side.Right) != null ||
							success[Side.Left] && FittingTools.GetCurrentFitting(Side.Left) != null
							)
						{
							// one hi was successful => no further action
						}
						else
						{
							// Show DataLoggingHistory if available
							if (GuiOption.HasDataLoggingHistory && checkDataLogging == true)
							{
								dlHelper.DataSource = DataLoggingDataSource.DataLoggingHistory;
								if (dlHelper.DLHistory.Sessions.Length == 0)
								{
									return null;
								}
							}
							else if (!checkDataLogging && dlHelper.HasLoggingData(FittingUtils.CurrentFitting.Side))
							{
								dlHelper.DataSource = DataLoggingDataSource.Snapshot;
							}
							else
							{
								return null;
							}
						}

						break;
				}
			}

			// Initialize runs once DataSource is settled, so the caller gets a ready helper.
			dlHelper.Initialize();
			return dlHelper;
		}

		/// <summary>
		/// ShowDataLoggingDialog
		/// </summary>
		/// <param name="dlHelper"></param>
		public static void ShowDataLoggingDialog(DataLoggingHelper dlHelper)
		{
			// The dialog is disposed once it closes.
			using (FormDataLoggingDialog dlg = new FormDataLoggingDialog(dlHelper))
			{
				dlg.ShowDialogWithUndoRedo();
			}
		}

		/// <summary>
		/// Returns true if hearing aid has logging data, i.e. datalogging can be activated
		/// overrides CommonData.HasLoggingData
		/// </summary>
		/// <returns></returns>
		public static bool HasHILoggingData(IWorkflowContext workflowContext)
		{
			return DataLoggingHelper.Instance.HasHILoggingData(workflowContext);
		}

		/// <summary>
		/// Returns true if current hearing aid can read datalogin set by modelsource flag
		/// </summary>
		/// <returns></returns>
		public static bool CanReadHILoggingData(IWorkflowContext workflowContext)
		{			
			return DataLoggingHelper.Instance.CanReadHILoggingData(workflowContext);
		}

		/// <summary>
		/// Returns true if hearing aid for speciifc side has logging data, i.e. datalogging can be activated
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		public static bool GetHasHILoggingData(IWorkflowContext workflowContext, Side side)
		{
			return DataLoggingHelper.Instance.HasHILoggingData(workflowContext, side, false, false);
		}

		/// <summary>
		/// check if logging data was allready shown to avoid buble win
		/// </summary>
		public static bool LoggingDataDisplayed
		{
			get
			{
				// True if any fitted side's serial number was already marked.
				if (FittingTools.GetCurrentFitting(Side.Left) != null
					&& _loggingDataDisplayed.Contains(FittingUtils.CurrentPatient.GetPersonalData().HiModelLeft.ElrotoSerialNumber)
					)
					return true;
				if (FittingTools.GetCurrentFitting(Side.Right) != null
					&& _loggingDataDisplayed.Contains(FittingUtils.CurrentPatient.GetPersonalData().HiModelRight.ElrotoSerialNumber)
					)
					return true;
				return false;
			}
			// Setting false does nothing; true marks each fitted side's serial number once.
			set
			{
				if (value)
				{
					if (FittingTools.GetCurrentFitting(Side.Left) != null
						&& _loggingDataDisplayed.Contains(FittingUtils.CurrentPatient.GetPersonalData().HiModelLeft.ElrotoSerialNumber) == false
						)
						_loggingDataDisplayed.Add(FittingUtils.CurrentPatient.GetPersonalData().HiModelLeft.ElrotoSerialNumber);
					if (FittingTools.GetCurrentFitting(Side.Right) != null
						&& _loggingDataDisplayed.Contains(FittingUtils.CurrentPatient.GetPersonalData().HiModelRight.ElrotoSerialNumber) == false
						)
						_loggingDataDisplayed.Add(FittingUtils.CurrentPatient.GetPersonalData().HiModelRight.ElrotoSerialNumber);
				}
			}
		}

		/// <summary>
		/// GetProgramString of the given program knoten
		/// </summary>
		/// <param name="program"></param>
		/// <param name="isAutomatic"></param>
		/// <returns></returns>
		public static string GetProgramString(IProgramNode program, bool isAutomatic)
		{
			return GuiStrings.GetString(program.ProgramItem);
		}

		/// <summary>
		/// Check if the current fitting has changed and the values of the changes parameters of the automatic avgVolCorr are benn imported
		/// if import is allowed (FT-1922)
		/// </summary>
		public static bool HasFittingChangedBeforeApply
		{
			get
			{
				DataLoggingHelper dlHelper = DataLoggingHelper.Instance;
				foreach (ESide side in Side.Sides)
				{
					Side eSide = (Side)side;
					if (dlHelper.DLProvider(eSide) != null)
					{
						// Stops at the first automatic program on either side whose fitting
						// changed. Sides without a provider are skipped.
						foreach (UInt16 programID in dlHelper.DLProvider(eSide).AverageVolCorrAutomaticProgramIDs)
							if (dlHelper.DLProvider(eSide).IsFittingChangedBeforeApply(programID))
								return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Reject apply learnt average vol corr
		/// </summary>
		public static void RejectApplyLearntAverageVolCorr()
		{
			// Nothing to reject when no provider exists for both sides.
			IDataLoggingProvider dlProvider = DataLoggingHelper.Instance.DLProvider(Side.Both);
			if (dlProvider != null)
			{
				dlProvider.ApplyLearntValuesRejected();
			}
		}

		/// <summary>
		/// Check if learnt average vol corr is valid and available
		/// </summary>
		/// <param name="workflowContext"></param>
		/// <param name="side"></param>
		/// <param name="displayWarning"></param>
		public static void CheckForApplyLearntAverageVolCorr(IWorkflowContext workflowContext, Side side, bool displayWarning)
		{
			DataLoggingHelper dlHelper = DataLoggingHelper.Instance;
			// Learnt values are applied only if the instrument has logging data and applicable
			// values; every other case records a rejection.
			if (dlHelper.HasHILoggingData(workflowContext, side) && dlHelper.DLProvider(side).ApplicableLearntValuesAvailable)
			{
				dlHelper.DLProvider(side).ApplyLearntValues(false);
				if (displayWarning)
				{
					// Runs after applying, because the warning checks AverageVolCorrApplied.
					DataLoggingTools.ShowUserPreferenceLearningWarning(dlHelper);
				}
				// Reload so open views show the applied values.
				MainFormManager.Instance.ReloadAll();
			}
			else
			{
				DataLoggingTools.RejectApplyLearntAverageVolCorr();
			}
		}

		/// <summary>
		/// Check if the Dl-Data contain Automatic programs with gain/volume steps for at least for one side
		/// </summary>
		/// <param name="workflowContext"></param>
		/// <param name="side"></param>
		/// <returns></returns>
		public static bool HasApplicableAverageVolCorr(IWorkflowContext workflowContext, Side side)
		{
			DataLoggingHelper dlHelper = DataLoggingHelper.Instance;
			return dlHelper.HasHILoggingData(workflowContext, side) && dlHelper.DLProvider(side).ApplicableLearntValuesAvailable;
		}

		/// <summary>
		/// ShowUserPreferenceLearningWarning
		/// </summary>
		public static void ShowUserPreferenceLearningWarning(DataLoggingHelper dlHelper)
		{
			bool show = false;
			foreach (ESide side in Side.Sides)
			{
				Side eSide = (Side)side;
				// Only data read from the instrument with an applied correction triggers the
				// warning; snapshot or emulation data do not.
				if (dlHelper.DLProvider(eSide) != null &&
					dlHelper.DLProvider(eSide).DataLoggingSource == ModelSource.HI &&
					dlHelper.DLProvider(eSide).AverageVolCorrApplied == true)
				{
					show = true;
					break;
				}
			}

			if (show == true)
			{
				// show learn warning
				FormDataLoggingUPLWarning uplWarningDlg = new FormDataLoggingUPLWarning();
				uplWarningDlg.ShowDialog();
			}
		}

		/// <summary>
		/// Called when fitting has been changed, ask about learnt volume and gain correction
		/// </summary>
		public static void AskForApplyLearntAverageVolCorr()
		{
			// Yes applies the learnt values and reloads the views; No records a rejection.
			DialogResult result = MsgBox.Show(GuiStrings.GetString("Msg.DataLogging.FittingChangeBeforeApplyUPL"),
				GuiStrings.GetString("Caption.DataLogging"),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question
				);
			DataLoggingHelper dlHelper = DataLoggingHelper.Instance;
			if (result == DialogResult.Yes)
			{
				dlHelper.DLProvider(Side.Both).ApplyLearntValues(false);
				MainFormManager.Instance.ReloadAll();
			}
			else
			{
				dlHelper.DLProvider(Side.Both).ApplyLearntValuesRejected();
			}
		}

		/// <summary>
		/// Check if Data Logging Alerts are available and at least one is not resolved
		/// </summary>
		/// <returns></returns>
		public static bool HasActiveAlerts
		{
			get
			{
				// The guards short-circuit, so the alert provider is queried only with a patient
				// and an instrument selected.
				if (CommonData.AnyPatientSelected && CommonData.AnyHiSelected && GuiOption.HasDataLoggingAlerts && DataLoggingHelper.Instance.DLAlertProvider != null)
				{
					IDataLoggingAlert[] alerts = DataLoggingHelper.Instance.DLAlertProvider.GetAlerts(true);
					foreach (IDataLoggingAlert alert in alerts)
					{
						if (!alert.Resolved)
						{
							return true;
						}
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Check if Data Logging Alerts are available
		/// </summary>
		/// <returns></returns>
		public static bool HasAlerts
		{
			get
			{
				if (CommonData.AnyPatientSelected && CommonData.AnyHiSelected && GuiOption.HasDataLoggingAlerts && DataLoggingHelper.Instance.DLAlertProvider != null)
				{
					IDataLoggingAlert[] alerts = DataLoggingHelper.Instance.DLAlertProvider.GetAlerts(true);
					// Resolved alerts count too, unlike in HasActiveAlerts.
					return alerts.Length > 0;
				}
				return false;
			}
		}

		/// <summary>
		/// Returns an datalogging source string image
		/// </summary>
		/// <param name="text"></param>
		/// <param name="font"></param>
		/// <param name="clrFore"></param>
		/// <param name="clrBack"></param>
		/// <returns></returns>
		public static Image GetDataLoggingSourceStringImage(string text, Font font, Color clrFore, Color clrBack)
		{
			// Returns null for null or empty text; otherwise a new bitmap that this method does
			// not dispose.
			return ImageFromText(text, font, clrFore, clrBack);
		}

		/// <summary>
		/// GetDataLoggingSourceString
		/// </summary>
		/// <param name="dlHelper"></param>
		/// <returns></returns>
		public static string GetDataLoggingSourceString(DataLoggingHelper dlHelper)
		{
			// History data and a missing helper have no source label.
			if (dlHelper == null || dlHelper.DataSource == DataLoggingDataSource.DataLoggingHistory)
			{
				return "";
			}

			Side side = Side.Left;
			IFittingNode curFit = FittingUtils.CurrentFitting;
			if (curFit != null)
			{
				// In a binaural fitting, the side whose ModelSource has the lower enum value
				// decides, with left on a tie. A monaural fitting uses right only if right is
				// fitted, and no fitting means left.
				if (curFit.IsBinaural)
				{
					if (dlHelper.DLProvider(Side.Left).DataLoggingSource <= dlHelper.DLProvider(Side.Right).DataLoggingSource)
						side = Side.Left;
					else
						side = Side.Right;
				}
				else
				{
					if (curFit[Side.Right] != null)
						side = Side.Right;
				}
			}

			string dataSourceString = "";
			switch (dlHelper.DLProvider(side).DataLoggingSource)
			{
				case ModelSource.HI:
					dataSourceString = GuiStrings.GetString("Text.DataLogging.FromHI");
					break;
				case ModelSource.Snapshot:
					dataSourceString = GuiStrings.GetString("Text.DataLogging.FromSnapshot");
					break;
				// Any source other than HI or Snapshot is labelled as emulation.
				default:
					dataSourceString = GuiStrings.GetString("Text.DataLogging.EmulationMode");
					break;
			}
			return dataSourceString;
		}

		/// <summary>
		/// Update the logging data history of the currentfitting
		/// </summary>
		/// <param name="side"></param>
		public static void UpdateDataLoggingHistory(Side side)
		{
			// A fresh helper with an unknown source, initialized before its provider is handed to
			// the fitting's history.
			DataLoggingHelper dlHelper = new DataLoggingHelper();

			dlHelper.DataSource = DataLoggingDataSource.Unknown;
			dlHelper.Initialize();
			FittingUtils.GetCurrentFitting(side).UpdateDataLoggingHistory(dlHelper.DLProvider(side));
		}

		/// <summary>
		/// renders a given string as an image
		/// </summary>
		/// <param name="strText">string to render into image</param>
		/// <param name="fnt">font to use</param>
		/// <param name="clrFore">text forecolor</param>
		/// <param name="clrBack">text backcolor</param>
		/// <returns>image from string text</returns>
		static private Image ImageFromText(string strText, Font fnt, Color clrFore, Color clrBack)
		{
			if (strText == null || strText == "")
				return null;

			// setup our final bitmap
            Bitmap bm = null;			
            // gap between outline and forecolored text (in px)
			int gap  = 3;

			// make a graphic object to mesure our text and build the size of our text
            using (Graphics gr = Graphics.FromHwnd(System.IntPtr.Zero))
            {
                // The screen graphics only measure the text. The float size is truncated to whole
                // pixels for the bitmap.
                SizeF szText = gr.MeasureString(strText, fnt);

                // make a intermediate bitmap to draw our backcolor outline text
                using (Bitmap bmOuter = new Bitmap((int)szText.Width, (int)szText.Height))
                {
                    // make a graphic object for our final bitmap and the intermediate outline bitmap
                    using (Graphics grBM = Graphics.FromImage((Image)bmOuter))
                    {
                        // create a brushes for back and fore colors (a back color with alpha)
                        using (SolidBrush brBack = new SolidBrush(Color.FromArgb(16, clrBack.R, clrBack.G, clrBack.B)))
                        {
                            using (SolidBrush brFore = new SolidBrush(clrFore))
                            {

                                // set the graphic parameters for best look
                                grBM.SmoothingMode = SmoothingMode.HighQuality;
                                grBM.InterpolationMode = InterpolationMode.HighQualityBilinear;
                                grBM.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

                                // draw our string in the back color form our outline objects
                                grBM.DrawString(strText, fnt, brBack, 0, 0);

                                // remake the final bitmap with specified size
                                bm = new Bitmap(bmOuter.Width + gap, bmOuter.Height + gap);

                                // make a graphic object to draw on our final bitmap
                                using (Graphics grFin = Graphics.FromImage((Image)bm))
                                {

                                    // set the graphic parameters for best look
                                    grFin.SmoothingMode = SmoothingMode.HighQuality;
                                    grFin.InterpolationMode = InterpolationMode.HighQualityBilinear;
                                    grFin.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                                    // draw the intermediate backgound outline text
                                    for (int i = 0; i <= gap; i++)
                                    {
                                        // Stamps the faint back-coloured text 4 x 4 = 16 times at
                                        // offsets 0 to 3, so the alpha-16 layers build a halo. The
                                        // fore text then sits at gap/2 = 1 px. Example: a 52 x 14
                                        // measurement gives a 55 x 17 image.
                                        for (int j = 0; j <= gap; j++)
                                            grFin.DrawImageUnscaled(bmOuter, (int)i, (int)j);
                                    }

                                    // draw final fore colored text on top of the outline text
                                    grFin.DrawString(strText, fnt, brFore, gap / 2, gap / 2);
                                }
                            }
                        }
                    }
                }
            }

			// return our resulting image
			return bm;
		}
	}
}
