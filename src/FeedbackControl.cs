/*
 * Runs a feedback threshold test for one side at a time. Initialize records each fitted side's
 * starting threshold and mute state and picks a side. The start button hands that side's feedback
 * manager to a FeedbackManagerWorker, which runs the test in the background. The worker's
 * Completed, Cancelled, Failed and Status events then drive the progress bar and decide between
 * keeping the measured threshold (SetNewFeedbackThreshold) and RestoreInitialValues. Around a run,
 * SetPreTestConditions mutes the other side, turns idle processing off and, outside dialogs,
 * disables the main frame behind a floating stop button; SetPostTestConditions undoes this in two
 * calls, false before any message box and true afterwards. Owners follow along through the
 * TestStarted, TestTerminated, TestReset and ThresholdChanged events and can ask for a refit
 * through RecalculateFitting.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using Button = ZalleRo.AppPlatform.Gui.Button;
using Label = ZalleRo.AppPlatform.Gui.Label;
using Timer = System.Windows.Forms.Timer;

namespace ZalleRo.FittingApp.Fentanix
{
	public class FeedbackControl : UserControl
	{
		private SideSelector sideSelector;
		private ZalleRo.AppPlatform.Gui.Button buttonStopTest;
		private ZalleRo.AppPlatform.Gui.ProgressBar progressBarControl1;
		private ZalleRo.AppPlatform.Gui.Button buttonStartTest;
		private ZalleRo.AppPlatform.Gui.Button buttonReset;
		private ZalleRo.AppPlatform.Gui.TableControl tableControl1;
		private ZalleRo.AppPlatform.Gui.RowControl rowControl1;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl1;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl2;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl3;
		private ZalleRo.AppPlatform.Gui.Panel panelLeftStatus;
		private ZalleRo.AppPlatform.Gui.Label labelFBTestDoneLeft;
		private ZalleRo.AppPlatform.Gui.Panel panelRightStatus;
		private ZalleRo.AppPlatform.Gui.Label labelFBTestDoneRight;
		private System.ComponentModel.Container components;

		/// <summary>
		/// Non-null only from StartTest until SetPostTestConditions(false) clears it, so StopTest
		/// and EndTest treat null as no test running.
		/// </summary>
		private FeedbackManagerWorker _fbMgrWorker;
		/// <summary>
		/// Cloned in StartTest from the workflow prepared for all fitting sides; Test_Failed
		/// records the exception in it and reports its Result.
		/// </summary>
		private IWorkflowContext _clonedWorkflowContext;
		/// <summary>
		/// Borderless form that holds the substitute stop button while a test runs; null when it is
		/// not shown.
		/// </summary>
		private Form _fakeButtonForm;
		/// <summary>
		/// Created only when CommonData.IsNoah is set; it ticks every 50 ms to reassert the busy
		/// cursor, and Application.Idle does that job otherwise.
		/// </summary>
		private Timer _timer;
		/// <summary>
		/// Set by EndTest and cleared only by Initialize; while set, Test_Completed skips its
		/// keep-or-restore block and ShowMsg shows no dialog.
		/// </summary>
		private bool _inEndTest;
		private MessageBalloon _balloon;
		private int _oldProgressValue;
		/// <summary>
		/// Set by an EnvTooLoud status; only the old strategy in Test_Completed reads it.
		/// </summary>
		private bool _envTooLoudDuringTest;
		private MeasureTime _measureTime;
		private Side _side = Side.NotSet;
		/// <summary>
		/// Indexed by (int)side and filled by Initialize for fitted sides only, so a null entry
		/// makes SideThresholdChanged skip that side.
		/// </summary>
		private IFrequencyResponse[] _initialFeedbackThreshold = new FrequencyResponse[2];
		/// <summary>
		/// Mute states captured by Initialize for both sides and written back by EndTest.
		/// </summary>
		private bool[] _initialMuteState = new bool[2];
		/// <summary>
		/// Next step number for the stepped progress bar in Test_Status; SetPreTestConditions
		/// resets it to 1.
		/// </summary>
		private int _updateProgressBarCounter = 1;
		/// <summary>
		/// Only the other side's entry is written (by SetPreTestConditions), and
		/// SetPostTestConditions(false) restores from it.
		/// </summary>
		private bool[] _muteState = new bool[2];
		/// <summary>
		/// Whether the start balloon has been shown for a side since the last Initialize, so each
		/// side is prompted at most once.
		/// </summary>
		private bool[] _balloonDisplayed = new bool[2];
		/// <summary>
		/// Snapshot of the fitting sides with tuning, taken by Initialize and read by HasTuning.
		/// </summary>
		private Side _sidesWithTuning = Side.NotSet;

		public FeedbackControl()
		{
			InitializeComponent();
		}

		public event EventHandler TestStarted;
		public event EventHandler TestTerminated;
		public event EventHandler TestReset;
		public event EventHandler ThresholdChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Side SelectedSide {
			get {
				return _side;
			}
			// Acts only on a real change; the start text and reset button then read the new side's
			// feedback manager, so that side must have a fitting.
			set {
				if (_side != value) {
					_side = value;

					UpdateButtonStartText();
					UpdateResetButton();

					progressBarControl1.BarColor = SideColor.GetBackground((int) _side);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Side SideThresholdChanged {
			get {
				// Only the sides that are fitted and where the initial threshold
				// is different from current feedbackthreshold are returned
				SideCollection sides = new SideCollection();

				foreach (Side side in Side.Sides) {
					if (FittingTools.GetCurrentFitting(side) != null
					    && _initialFeedbackThreshold[(int) side] != null
					    && !GetFeedbackManager(side).FeedbackThreshold.Equals(_initialFeedbackThreshold[(int) side], 0.2)) {
						sides.Add(side);
					}
				}

				// Folds the collected sides into one Side value, NotSet when no side changed.
				return sides.ToSide();
			}
		}

		/// <summary>
		/// Must run before a test session. It clears _inEndTest so dialogs appear again after an
		/// earlier EndTest, and any failure is shown through ShowResult instead of being thrown,
		/// skipping the remaining steps.
		/// </summary>
		public void Initialize()
		{
			_inEndTest = false;

			try {
				// Get initial feedback threshold
				foreach (Side side in Side.Sides) {
					IFittingNode fittingNode = FittingTools.GetCurrentFitting(side);

					if (fittingNode != null) {
						// Select the base program; the screens showing the selected program (MFT) are told
						FittingTools.SetSelectedProgram(fittingNode.BaseProgramId, false);

						// Save the initial feedback threshold
						_initialFeedbackThreshold[(int) side] = GetFeedbackManager(side).FeedbackThreshold;
					}

					// Enable side
					sideSelector.Enable(side, !(fittingNode == null));

					// Reset mute state
					_initialMuteState[(int) side] = HiTools.IsHiMuted(side);
					_balloonDisplayed[(int) side] = false;
				}

				// Side
				SelectedSide = InitialSideToMeasure;
				// Both are set because the SelectedSide setter does not update the selector
				// itself.
				sideSelector.SelectedSide = SelectedSide;

				// Message balloon
				ShowStartMessageBalloon(SelectedSide);

				// Buttons
				buttonStopTest.Enabled = false;

				// Taken once here, so HasTuning does not see tuning added later in the session.
				_sidesWithTuning = SidesWithTuning();

				UpdateResetButton();
			} catch (Exception exc) {
				FittingTools.ShowResult(exc, SelectedSide, "Caption.FeedbackTest");
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IFeedbackManagerNode FeedbackManager {
			get {
				return GetFeedbackManager(_side);
			}
		}

		public IFeedbackManagerNode GetFeedbackManager(Side side)
		{
			// Dereferences the current fitting without a null check, so callers pass only a side
			// that has a fitting; other members check GetCurrentFitting for null first.
			return FittingTools.GetCurrentFitting(side).GetInSituNode().FeedbackManagerNode;
		}

		public void NotifyFeedbackChanged(Side side)
		{
			// Reports a change to program 0 named "Feedback", then a fitting change, for the given
			// side.
			FittingTools.NotifyProgramChanged(this, new ProgramChangedEventArgs("Feedback", 0, side));
			FittingTools.NotifyFittingChanged(side);
		}

		/// <summary>
		/// With cancel true the running worker is stopped; with false this blocks until it
		/// finishes. _inEndTest is set first, so a completion or cancellation handler that runs
		/// afterwards shows no dialog and, in Test_Completed, makes no keep-or-restore decision.
		/// Both sides then get their mute state from Initialize back.
		/// </summary>
		public void EndTest(bool cancel)
		{
			try {
				// Hide message balloon
				HideStartMessageBalloon();

				// Set _inEndTest flag
				_inEndTest = true;

				// End test
				if (_fbMgrWorker != null) {
					if (cancel) {
						_fbMgrWorker.Stop();
					}
					else {
						_fbMgrWorker.WaitUntilDone();
					}
				}

				// Restore mute state of the aids where testing has been started
				SetMute(Side.Both, _initialMuteState);
			} catch (Exception exc) {
				FittingTools.ShowResult(exc, SelectedSide, "Caption.FeedbackTest");
			}

			// The measurement timer is disposed even when an exception was reported above.
			StopMeasureTime();
		}

		/// <summary>
		/// Recalculates only the sides whose threshold moved. Each side runs under its own
		/// RecalculatingHiLog command and wait cursor, with KeepResponse set to keepResponse and
		/// ResetFineTuning to its opposite. One program and fitting notification then covers all
		/// changed sides.
		/// </summary>
		public void RecalculateFitting(bool keepResponse)
		{
			Side sides = SideThresholdChanged; // Sides for which the threshold has changed

			if (sides != Side.NotSet) {
				foreach (Side side in sides) {
					Recalculation recalc = new Recalculation();
					recalc.side = side;
					recalc.ProgramID = 0;
					if ((sides == side) || (sides == Side.Both)) {
						recalc.KeepResponse = keepResponse;
						recalc.ResetFineTuning = !keepResponse;
					}

					using (AppCursor.Wait()) {
						using (ICommandCaller cc = CommonData.FacadeRoot.Command(Command.RecalculatingHiLog, side, true)) {
							CommonData.RecalcNode.Recalculate(recalc);
						}
					}
				}

				FittingTools.NotifyProgramChanged(this, new ProgramChangedEventArgs("Feedback", 0, sides));
				FittingTools.NotifyFittingChanged(sides);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasTuning {
			get {
				// Checks the currently changed sides against the tuning snapshot from Initialize.
				return _sidesWithTuning.Contains(SideThresholdChanged);
			}
		}

		public bool ShowStatus {
			set {
				panelLeftStatus.Visible = value;
				panelRightStatus.Visible = value;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Stops the measurement timer before disposing, on both the disposing and the
			// finalizer path.
			StopMeasureTime();

			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
		}

		/// <summary>
		/// The false half clears the worker, restores the other side's mute state and removes the
		/// fake button, so dialogs can be shown. The true half resets the controls, raises
		/// TestTerminated and turns idle processing back on. Test handlers call false first, then
		/// true.
		/// </summary>
		private void SetPostTestConditions(bool resetControls)
		{
			if (!resetControls) {
				// Clearing the worker here turns a later StopTest into a no-op.
				_fbMgrWorker = null;

				// Restore mute state
				SetMute(SelectedSide.OtherSide, _muteState);

				// Re-enables the main frame before any message box from the calling handler
				// appears.
				HideFakeButton();
			}
			else {
				// Reset progress bar
				progressBarControl1.Value = progressBarControl1.Minimum;

				// Controls
				sideSelector.Enabled = true;
				buttonStartTest.Enabled = true;
				buttonStopTest.Enabled = false;

				// Reset buttons
				UpdateResetButton();

				Cursor.Current = Cursors.Default;
				UpdateButtonStartText();

				// Notify main
				OnTestTerminated();

				// Enables IdlePrcessing
				Commands.Manager.IdleProcessingEnabled = true;
				// Idle processing is re-enabled before the kick, the reverse of
				// SetPreTestConditions.
				Commands.Manager.KickIdle();
			}

			// Pumps pending messages so the control changes are painted before the handler goes
			// on.
			GuiTools.ProcessPendingMessages(false);
		}

		/// <summary>
		/// Prepares the UI for a run: raises TestStarted, shows the floating stop button, locks the
		/// side and start controls and mutes the other side.
		/// </summary>
		private void SetPreTestConditions()
		{
			// Notify main
			OnTestStarted();

			// The fake button is shown first; ShowFakeButton also disables the main frame outside
			// dialogs.
			ShowFakeButton();

			// Controls
			sideSelector.Enabled = false;

			// Resets both progress trackers used by Test_Status and SetOldProgressValue.
			_updateProgressBarCounter = 1;
			_oldProgressValue = 0;

			Cursor.Current = Cursors.AppStarting;
			progressBarControl1.Value = progressBarControl1.Minimum;
			buttonStartTest.Enabled = false;
			buttonStopTest.Enabled = true;
			buttonReset.Enabled = false; // reset button will be set later in SetPostTestConditions

			// Save mute state of the other side and mute it
			_muteState[(int) SelectedSide.OtherSide] = HiTools.IsHiMuted(SelectedSide.OtherSide);
			// Both entries are true, so the entry SetMute reads for the other side is true
			// whatever its index.
			SetMute(SelectedSide.OtherSide, new bool[2] { true, true });

			// Disables IdlePrcessing
			Commands.Manager.KickIdle();
			// Kicked before disabling, so one idle pass still runs before idle processing stops
			// for the test.
			Commands.Manager.IdleProcessingEnabled = false;

			Cursor.Current = Cursors.AppStarting;
		}

		private void UpdateButtonStartText()
		{
			// Only the new strategy offers "Continue" for a test left incomplete; otherwise the
			// button keeps its resource text.
			if (IsNewStrategy) {
				buttonStartTest.Text = GetFeedbackManager(SelectedSide).IsFeedbackTestIncomplete ? GuiStrings.GetString("Text.Continue") : GuiStrings.GetString("Text.Start");
			}

			UpdateLabelFBTestDone();
		}

		/// <summary>
		/// Fills the left and right status labels: disabled with "not performed" when a side has no
		/// fitting, otherwise "performed" or "not performed" by the threshold origin. It then
		/// recenters the labels.
		/// </summary>
		private void UpdateLabelFBTestDone()
		{
			foreach (Side side in Side.Sides) {
				Label labelFBTestDone = side == Side.Left ? labelFBTestDoneLeft : labelFBTestDoneRight;

				if (FittingTools.GetCurrentFitting(side) == null) {
					labelFBTestDone.Enabled = false;
					labelFBTestDone.Text = GuiStrings.GetString("FBTest.TestNotPerformed");
					labelFBTestDone.Image = Images.GetImage(Images.ImageProp.image24, Images.Names.Image98);
				}
				else {
					labelFBTestDone.Enabled = true;

					// The label shows "performed" only when the threshold origin matches the
					// Measured description. The reset button follows the same test.
					if (GetFeedbackManager(side).FeedbackThresholdOrigin.Value == EnumDescription.GetDescription(HIManager.FBThresholdType.Measured)) {
						labelFBTestDone.Text = GuiStrings.GetString("FBTest.TestPerformed");
						labelFBTestDone.Image = Images.GetImage(Images.ImageProp.image24, Images.Names.Image21);
					}
					else {
						labelFBTestDone.Text = GuiStrings.GetString("FBTest.TestNotPerformed");
						labelFBTestDone.Image = Images.GetImage(Images.ImageProp.image24, Images.Names.Image98);
					}
				}
			}

			UpdateFBTestDonePanels();
		}

		private static bool IsNewStrategy {
			get {
				// Reads the "UseFeedbackTest2" setting on each access, false when it is absent;
				// the nested worker uses it too.
				return ResourceAccess.Instance.HipConfiguration.GetBoolSettingValue("UseFeedbackTest2", false);
			}
		}

		/// <summary>
		/// Restores the selected side's manager values, then raises ThresholdChanged so listeners
		/// and the fitting are told.
		/// </summary>
		private void RestoreInitialValues()
		{
			using (AppCursor.Wait()) {
				// Restore the initial threshold
				FeedbackManager.RestoreInitialValues();
				OnThresholdChanged();
			}
		}

		/// <summary>
		/// Changes the mute state only where it differs from the wanted entry in mute and the side
		/// has a fitting. For example, with Side.Both, a wanted Left true and Right false, and both
		/// currently unmuted, only Left is muted; if nothing differs, no workflow is prepared.
		/// </summary>
		private void SetMute(Side side, bool[] mute)
		{
			Side sideToMute = Side.NotSet;
			if (side == Side.Both) {
				sideToMute = new Side(new bool[] { (mute[(int) Side.Left] != HiTools.IsHiMuted(Side.Left)) && (FittingTools.GetCurrentFitting(Side.Left) != null), (mute[(int) Side.Right] != HiTools.IsHiMuted(Side.Right)) && (FittingTools.GetCurrentFitting(Side.Right) != null) });
			}
			else if ((mute[(int) side] != HiTools.IsHiMuted(side)) && (FittingTools.GetCurrentFitting(side) != null)) {
				sideToMute = side;
			}
			else {
				sideToMute = Side.NotSet;
			}

			if (sideToMute != Side.NotSet) {
				// The workflow is prepared only for the sides that need a change.
				IWorkflowContext context = CommonData.FacadeRoot.PrepareWorkflow(TaskGroupDefinition.NoWizard, sideToMute, false, false);

				foreach (Side s in sideToMute) {
					// Sides the context no longer lists as remaining are skipped.
					if (context.HasRemainingSides(s)) {
						HiTools.MuteHi(context, s, mute[(int) s]);
					}
				}
			}
		}

		/// <summary>
		/// Accepts the measured threshold for the selected side under a SetNewFeedbackThreshold
		/// command and raises ThresholdChanged. If the other side is fitted, it switches to that
		/// side and prompts for its test.
		/// </summary>
		private void SetNewFeedbackThreshold()
		{
			using (AppCursor.Wait()) {
				using (ICommandCaller cmd = CommonData.FacadeRoot.Command(Command.SetNewFeedbackThreshold, SelectedSide, true)) {
					FeedbackManager.SetCurrentFeedbackThreshold();
					OnThresholdChanged();

					// Logging failures are swallowed so they cannot block accepting the threshold.
					try {
						if (GuiConfig.LogAllFittingActions) {
							List<IpfgFittingLogging.TraceParam> lsp = new List<IpfgFittingLogging.TraceParam>();
							lsp.Add(new IpfgFittingLogging.TraceParam("SideFeedbackThresholdChanged", new string[] { SelectedSide.ToString() }));
							FALogHelper.TraceCommand(TraceAction.FeedbackManager, this, lsp);
						}
					} catch {
					}

					if (FittingTools.FittingSides.Contains(SelectedSide.OtherSide)) {
						// Changes SelectedSide, which is why Test_Completed saves the tested side
						// before calling this.
						SelectedSide = SelectedSide.OtherSide;
						sideSelector.SelectedSide = SelectedSide;
						ShowStartMessageBalloon(SelectedSide);
					}
				}
			}
		}

		private void ShowBalloonHandler(IAppCommand cmd, params object[] p)
		{
			// The posted argument array holds the balloon created by ShowStartMessageBalloon.
			MessageBalloon balloon = p[0] as MessageBalloon;
			if (balloon != null) {
				balloon.Show();
			}
		}

		private void ShowStartMessageBalloon(Side side)
		{
			// Prompts only in wizard mode, once per side, and only while that side has no applied
			// threshold.
			if (CommonData.IsWizard && !_balloonDisplayed[(int) side] && !GetFeedbackManager(side).IsFeedbackThresholdApplied) {
				MessageBalloon messageBalloon = new MessageBalloon();
				messageBalloon.Parent = buttonStartTest;
				messageBalloon.Title = GuiStrings.GetString("Msg.Side." + side.ToString());
				messageBalloon.TitleIcon = ToolTipIcon.Info;
				messageBalloon.Text = GuiStrings.GetString("Msg.FeedbackClickStart");
				messageBalloon.Align = BalloonAlignment.BottomLeft;
				// Closes after 10 * 1000 ms, that is 10 seconds.
				messageBalloon.Timeout = 10 * 1000;

				// Shown through a posted command rather than directly; the reference is kept so
				// HideStartMessageBalloon can dispose it.
				Commands.Post("ShowMessageBalloon", new ExecuteHandler(ShowBalloonHandler), new object[] { messageBalloon });

				_balloon = messageBalloon;
				_balloonDisplayed[(int) side] = true;
			}
		}

		private void HideStartMessageBalloon()
		{
			if (_balloon != null) {
				_balloon.Dispose();
				_balloon = null;
			}
		}

		/// <summary>
		/// Prepares a workflow for all fitting sides and checks the environment noise. It then
		/// wires a worker to the selected side's manager, sets the pre-test state and starts the
		/// worker; any exception is shown rather than thrown.
		/// </summary>
		private void StartTest()
		{
			try {
				HideStartMessageBalloon();

				Side side = FittingTools.FittingSides.ToSide();
				IWorkflowContext context = CommonData.FacadeRoot.PrepareWorkflow(TaskGroupDefinition.NoWizard, side, true, true);

				// Variable for checking if ENV test has been too loud
				_envTooLoudDuringTest = false;

				IFeedbackManagerNode feedbackManager = FeedbackManager;
				feedbackManager.Initialize();
				// A too-loud environment only triggers a warning; the test still starts.
				if (feedbackManager.IsEnvironmentNoiseTooLoud) {
					MsgBox.Show(
						GuiStrings.GetString("Msg.FeedbackTestReduceEnvNoise"),
						GuiStrings.GetString("Caption.FeedbackTest"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
				}

				// Instantiate worker
				_fbMgrWorker = new FeedbackManagerWorker(this, feedbackManager);
				// Handlers are attached before Start so no event from the run is missed.
				_fbMgrWorker.Completed += Test_Completed;
				_fbMgrWorker.Cancelled += Test_Cancelled;
				_fbMgrWorker.Status += Test_Status;
				_fbMgrWorker.Failed += Test_Failed;

				// Set test conditions
				SetPreTestConditions();

				// The context gets cloned so that the FT doesn't participate in it
				_clonedWorkflowContext = context.CloneContext();

				try {
					if (GuiConfig.LogAllFittingActions) {
						List<IpfgFittingLogging.TraceParam> lsp = new List<IpfgFittingLogging.TraceParam>();
						lsp.Add(new IpfgFittingLogging.TraceParam("SideFeedbackTestStarted", new string[] { SelectedSide.ToString() }));
						FALogHelper.TraceCommand(TraceAction.FeedbackManager, this, lsp);
					}
				} catch {
				}

				// Start worker
				_fbMgrWorker.Start();
			} catch (Exception exc) {
				FittingTools.ShowResult(exc, SelectedSide, "Caption.FeedbackTest");
			}
		}

		/// <summary>
		/// Does nothing when no worker exists. Otherwise the worker's Stop unsubscribes from
		/// status, stops the test and waits for the cancel; the Cancelled handler does the cleanup.
		/// </summary>
		private void StopTest()
		{
			try {
				if (_fbMgrWorker == null) {
					return;
				}

				try {
					if (GuiConfig.LogAllFittingActions) {
						List<IpfgFittingLogging.TraceParam> lsp = new List<IpfgFittingLogging.TraceParam>();
						lsp.Add(new IpfgFittingLogging.TraceParam("SideFeedbackTestStopped", new string[] { SelectedSide.ToString() }));
						FALogHelper.TraceCommand(TraceAction.FeedbackManager, this, lsp);
					}
				} catch {
				}

				_fbMgrWorker.Stop();
			} catch (Exception exc) {
				FittingTools.ShowResult(exc, SelectedSide, "Caption.FeedbackTest");
			}

			Cursor.Current = Cursors.Default;

			GuiTools.ProcessPendingMessages(false);
		}

		private Side InitialSideToMeasure {
			get {
				Side sideToMeasure = Side.NotSet;
				// Right is tried before Left: the first fitted side without an applied threshold
				// wins. If both are applied, Right is picked when it is a fitting side and Left
				// otherwise.
				Side[] sidesPriority = { Side.Right, Side.Left };

				foreach (Side side in sidesPriority) {
					if ((FittingTools.GetCurrentFitting(side) != null) && (!GetFeedbackManager(side).IsFeedbackThresholdApplied)) {
						sideToMeasure = side;
						break;
					}

				}

				if (sideToMeasure == Side.NotSet) {
					// There's no side left to perform the feedback test
					// Set the 'preferred side' as selected side
					sideToMeasure = (FittingTools.FittingSides.Contains(Side.Right) ? Side.Right : Side.Left);
				}

				return sideToMeasure;
			}
		}

		/// <summary>
		/// Resets the selected side's threshold, then refreshes the start text, raises
		/// ThresholdChanged and TestReset, and updates the reset button; errors are shown, not
		/// thrown.
		/// </summary>
		private void ResetTest()
		{
			try {
				FeedbackManager.ResetFeedbackThreshold(false);
				UpdateButtonStartText();
				OnThresholdChanged();
				OnTestReset();

				UpdateResetButton();

				try {
					if (GuiConfig.LogAllFittingActions) {
						List<IpfgFittingLogging.TraceParam> lsp = new List<IpfgFittingLogging.TraceParam>();
						lsp.Add(new IpfgFittingLogging.TraceParam("SideFeedbackTestReset", new string[] { SelectedSide.ToString() }));
						FALogHelper.TraceCommand(TraceAction.FeedbackManager, this, lsp);
					}
				} catch {
				}
			} catch (Exception exc) {
				FittingTools.ShowResult(exc, SelectedSide, "Caption.FeedbackTest");
			}
		}

		private Side SidesWithTuning()
		{
			Side sidesWithTuning = Side.NotSet;

			foreach (Side side in FittingTools.FittingSides) {
				IFittingNode fitting = FittingTools.GetCurrentFitting(side);
				if (fitting != null) {
					if (fitting.GetHasTuning(TuningType.Tuning)) {
						// Sides are combined, so a fitting with tuning on both sides yields Both.
						sidesWithTuning |= side;
					}
				}
			}

			return sidesWithTuning;
		}

		private void UpdateFBTestDonePanels()
		{
			// Simulate relayout of panels to repaint the border and for GuiTools.CenterControlInParent to work
			panelLeft_Layout(null, null);
			panelRight_Layout(null, null);
		}

		private void UpdateResetButton()
		{
			// Reset
			buttonReset.Enabled = (FeedbackManager.FeedbackThresholdOrigin.Value == EnumDescription.GetDescription(HIManager.FBThresholdType.Measured));
		}

		/// <summary>
		/// Outside dialogs, places a borderless form with a copy of the stop button over the real
		/// one and disables the main frame, so the copy stays the one clickable control. It also
		/// keeps the busy cursor shown during the run.
		/// </summary>
		private void ShowFakeButton()
		{
			if (FindForm() is FormDialogBase) {
				return;
			}

			Button btnStop = new Button();
			btnStop.Text = buttonStopTest.Text;
			btnStop.Size = buttonStopTest.Size;
			btnStop.Location = new Point(0, 0);
			btnStop.Click += fakeBtnStop_Click;

			Form frm = _fakeButtonForm = new Form();
			frm.Load += delegate(object o, EventArgs e) {
				// The form is sized to the button only once it loads.
				frm.Size = btnStop.Size;
			};

			frm.AutoScaleBaseSize = new Size(5, 13);
			frm.AutoScaleMode = AutoScaleMode.None;
			frm.BackColor = buttonStopTest.Parent.BackColor;
			frm.ControlBox = false;
			frm.ShowInTaskbar = false;
			frm.Controls.Add(btnStop);
			frm.FormBorderStyle = FormBorderStyle.None;
			frm.Name = "FormButton";
			frm.Text = "FormButton";
			// Converted to screen coordinates so the copy covers the real stop button exactly.
			frm.Location = buttonStopTest.Parent.PointToScreen(buttonStopTest.Location);
			frm.StartPosition = FormStartPosition.Manual;
			frm.Cursor = Cursors.AppStarting;

			Cursor.Current = Cursors.AppStarting;

			if (CommonData.IsNoah) {
				_timer = new Timer();
				_timer.Interval = 50;
				_timer.Tick += _timer_Tick;
				_timer.Start();
			}
			else {
				Application.Idle += Application_Idle;
			}

			frm.Show();

			// The form is owned by the main frame before the frame is disabled, so it stays usable
			// on top.
			MainFrame.Own(frm);
			MainFrame.Instance.Enabled = false;
		}

		private void fakeBtnStop_Click(object sender, EventArgs e)
		{
			using (AppCursor.Wait()) {
				// Stops the test, then removes the fake button and re-enables the main frame.
				StopTest();
				HideFakeButton();
			}
		}

		private void HideFakeButton()
		{
			if (FindForm() is FormDialogBase) {
				return;
			}

			// Only a form that is shown is torn down; the timer and the idle handler are both
			// detached here.
			if (_fakeButtonForm != null) {
				MainFrame.Instance.Enabled = true;
				_fakeButtonForm.Close();
				_fakeButtonForm = null;
				if (_timer != null) {
					_timer.Stop();
					_timer.Dispose();
					_timer = null;
				}

				Application.Idle -= Application_Idle;
			}
		}

		private void OnTestStarted()
		{
			if (TestStarted != null) {
				TestStarted(this, EventArgs.Empty);
			}
		}

		private void OnTestTerminated()
		{
			if (TestTerminated != null) {
				TestTerminated(this, EventArgs.Empty);
			}
		}

		private void OnTestReset()
		{
			if (TestReset != null) {
				TestReset(this, EventArgs.Empty);
			}
		}

		private void OnThresholdChanged()
		{
			if (ThresholdChanged != null) {
				ThresholdChanged(this, EventArgs.Empty);
			}

			// Notify FT if curve was initially empty and has been set by another method
			NotifyFeedbackChanged(SelectedSide);
		}

		private void sideSelector_SelectedSideChanged(object sender, EventArgs e)
		{
			SelectedSide = sideSelector.SelectedSide;
		}

		private void buttonStartTest_Click(object sender, EventArgs e)
		{
			// Any earlier measurement timer is disposed before a new one starts.
			StopMeasureTime();
			_measureTime = new MeasureTime(MeasureTime.Types.FeedbackTest);
			StartTest();
		}

		private void buttonStopTest_Click(object sender, EventArgs e)
		{
			StopTest();
			StopMeasureTime();
		}

		private void buttonReset_Click(object sender, EventArgs e)
		{
			ResetTest();
		}

		private void SetBusyCursor()
		{
			Cursor.Current = Cursors.AppStarting;
		}

		private void _timer_Tick(object sender, EventArgs e)
		{
			SetBusyCursor();
		}

		private void Application_Idle(object sender, EventArgs e)
		{
			SetBusyCursor();
		}

		/// <summary>
		/// Tracks when a new measurement step begins so the bar does not move back. For example,
		/// with the bar at 60, a report of 10 sets _oldProgressValue to 60 and the bar holds; a
		/// later 61 exceeds 60, resets it to 0 and lets Test_Status move the bar to 61.
		/// </summary>
		private void SetOldProgressValue(int percentComplete)
		{
			// Detect the different measurement steps:
			// New step:  Actual progressbar value is bigger
			//            or measurement value is smaller as before set
			//            NOTE: Don't use the actual measurement value to make a progress which is not depending on the current person
			// Old step:  Neither the progressbar nor the measurement value has changed

			if (percentComplete < progressBarControl1.Value) {
				_oldProgressValue = progressBarControl1.Value;
			}
			else if (percentComplete > _oldProgressValue) {
				_oldProgressValue = 0;
			}
		}

		private void panelLeft_Layout(object sender, LayoutEventArgs e)
		{
			GuiTools.CenterControlInParent(labelFBTestDoneLeft);

		}

		private void panelRight_Layout(object sender, LayoutEventArgs e)
		{
			GuiTools.CenterControlInParent(labelFBTestDoneRight);
		}

		private void ShowMsg(string text, MessageBoxIcon icon)
		{
			// The fake button goes first so the dialog is not hidden behind a disabled main frame.
			HideFakeButton();

			if (!_inEndTest) {
				MsgBox.Show(
					text,
					GuiStrings.GetString("Caption.FeedbackTest"),
					MessageBoxButtons.OK,
					icon);
			}
		}

		/// <summary>
		/// Undoes the run's muting and modal state, then decides with the user whether to keep or
		/// discard the measurement. Afterwards it restores the controls and dumps the measurement
		/// of the tested side.
		/// </summary>
		private void Test_Completed(object sender, EventArgs e)
		{
			// Saved because SetNewFeedbackThreshold may switch SelectedSide to the other side.
			Side sides = SelectedSide;
			SetPostTestConditions(false);

			if (!_inEndTest) {
				DialogResult result;
				// New strategy: a valid result is kept, even an incomplete one, after an info
				// dialog; an invalid one is discarded. Old strategy: if the environment was too
				// loud, the user is asked whether to keep it.
				if (IsNewStrategy) {
					if (FeedbackManager.IsFeedbackTestValid) {
						if (FeedbackManager.IsFeedbackTestIncomplete) {
							// Test done partially because ENV too loud, but the result is valid

							MsgBox.Show(
								GuiStrings.GetString("Msg.FeedbackTestEnvTooLoudTestValid"),
								GuiStrings.GetString("Caption.FeedbackTest"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Information);

							SetNewFeedbackThreshold();

						}
						else {
							SetNewFeedbackThreshold();
						}
					}
					else {
						// New strategy: the test result is invalid
						MsgBox.Show(
							GuiStrings.GetString("Msg.FeedbackTestEnvTooLoudTestInvalid"),
							GuiStrings.GetString("Caption.FeedbackTest"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning);

						RestoreInitialValues();
					}
				}
				else {
					// Old strategy
					if (_envTooLoudDuringTest) {
						result = MsgBox.Show(
							GuiStrings.GetString("Msg.FeedbackTestEnvTooLoudTestValid") + "\n\nDo you want to set the new feedback threshold?",
							GuiStrings.GetString("Caption.FeedbackTest"),
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Asterisk);

						if (result == DialogResult.Yes) {
							SetNewFeedbackThreshold();
						}
						else {
							RestoreInitialValues();
						}
					}
					else {
						SetNewFeedbackThreshold();
					}
				}
			}

			SetPostTestConditions(true);

			// Dump the feedback measurement
			IFittingNode fitting = FittingTools.GetCurrentFitting(sides);
			if (fitting != null) {
				// The dump uses the saved side, not the possibly switched SelectedSide.
				fitting.DumpFeedbackMeasurement(FittingTools.GetFeedbackDumpName(sides));
			}

			StopMeasureTime();
		}

		/// <summary>
		/// After a user stop, the new strategy keeps a result still marked valid; the old strategy
		/// always restores the initial values. Under EndTest, ShowMsg stays silent but the
		/// keep-or-restore still happens.
		/// </summary>
		private void Test_Cancelled(object sender, EventArgs e)
		{
			SetPostTestConditions(false);

			if (IsNewStrategy) {
				if (FeedbackManager.IsFeedbackTestValid) {
					ShowMsg(GuiStrings.GetString("Msg.FeedbackTestStoppedTestValid"), MessageBoxIcon.Information);
					SetNewFeedbackThreshold();
				}
				else {
					ShowMsg(GuiStrings.GetString("Msg.FeedbackTestStoppedTestInvalid"), MessageBoxIcon.Warning);
					RestoreInitialValues();
				}
			}
			else {
				// Old strategy
				RestoreInitialValues();
			}

			SetPostTestConditions(true);

			StopMeasureTime();
		}

		private void Test_Status(object sender, StatusEventArgs e)
		{
			switch (e.Status) {
				case FeedbackTestStatus.Progress: {
						SetOldProgressValue(e.PercentComplete);

						if (GuiOption.NbOfStepsProgressBarFBTest > 0) {
							// Integer division gives the step thresholds; for example, 4 steps
							// give 25, 50, 75 and 100. The bar moves only when a report reaches
							// the next threshold or 100, and each move advances the counter by
							// one.
							int progressBarValue = 100 / GuiOption.NbOfStepsProgressBarFBTest * _updateProgressBarCounter;

							if ((e.PercentComplete >= progressBarValue) || (e.PercentComplete >= 100)) {
								progressBarControl1.Value = e.PercentComplete;
								_updateProgressBarCounter++;
							}
						}
						else {
							// Without steps, the bar moves only past _oldProgressValue, which
							// SetOldProgressValue updates first.
							if (e.PercentComplete > _oldProgressValue) {
								progressBarControl1.Value = e.PercentComplete;
							}
						}
					}
					break;

				// Remember that the environment has been too loud during the test
				case FeedbackTestStatus.EnvTooLoud:
					_envTooLoudDuringTest = true;
					break;
			}
		}

		/// <summary>
		/// Each cleanup step is guarded so one failure does not skip the rest. The exception is
		/// recorded in the cloned context and shown, its message and stack trace are put on the
		/// clipboard, and initial values are restored except for HiFileSystemAccessException.
		/// </summary>
		private void Test_Failed(object sender, ThreadExceptionEventArgs e)
		{
			try {
				SetPostTestConditions(false);
			} catch {
			}

			// The cloned context from StartTest is used, so StartTest must have reached the clone
			// before the worker started.
			_clonedWorkflowContext.RememberProblem(e.Exception, SelectedSide);
			FittingTools.ShowResult(_clonedWorkflowContext.Result, SelectedSide, "Msg.FeedbackTestFailed");

			string exceptionTextCb = "Message:";
			exceptionTextCb += _clonedWorkflowContext.Result.ex[(int) SelectedSide].Message;
			exceptionTextCb += Environment.NewLine;
			exceptionTextCb += "StackTrace:";
			exceptionTextCb += Environment.NewLine;
			exceptionTextCb += _clonedWorkflowContext.Result.ex[(int) SelectedSide].StackTrace;

			Clipboard.Clear();
			Clipboard.SetText(exceptionTextCb);

			if (!(e.Exception is HiFileSystemAccessException)) {
				try {
					RestoreInitialValues();
				} catch {
				}
			}

			try {
				SetPostTestConditions(true);
			} catch {
			}

			StopMeasureTime();
		}

		private void StopMeasureTime()
		{
			if (_measureTime != null) {
				_measureTime.Dispose();
				_measureTime = null;
			}
		}

		#region Component Designer generated code

		/// <summary>
		/// Builds a table with one row of three columns, holding the right status panel, then the
		/// start button with the side selector, then the left status panel. The stop button,
		/// progress bar and reset button sit directly on the control, and the click, side and
		/// layout handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeedbackControl));
			this.sideSelector = new SideSelector();
			this.buttonStopTest = new ZalleRo.AppPlatform.Gui.Button();
			this.progressBarControl1 = new ZalleRo.AppPlatform.Gui.ProgressBar();
			this.buttonStartTest = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonReset = new ZalleRo.AppPlatform.Gui.Button();
			this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
			this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.panelRightStatus = new ZalleRo.AppPlatform.Gui.Panel();
			this.labelFBTestDoneRight = new ZalleRo.AppPlatform.Gui.Label();
			this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.panelLeftStatus = new ZalleRo.AppPlatform.Gui.Panel();
			this.labelFBTestDoneLeft = new ZalleRo.AppPlatform.Gui.Label();
			this.tableControl1.SuspendLayout();
			this.rowControl1.SuspendLayout();
			this.columnControl1.SuspendLayout();
			this.panelRightStatus.SuspendLayout();
			this.columnControl2.SuspendLayout();
			this.columnControl3.SuspendLayout();
			this.panelLeftStatus.SuspendLayout();
			this.SuspendLayout();
			//
			// sideSelector
			//
			resources.ApplyResources(this.sideSelector, "sideSelector");
			this.sideSelector.Binaural = false;
			this.sideSelector.Name = "sideSelector";
			this.sideSelector.SelectedSideChanged += new System.EventHandler(this.sideSelector_SelectedSideChanged);
			//
			// buttonStopTest
			//
			resources.ApplyResources(this.buttonStopTest, "buttonStopTest");
			this.buttonStopTest.BorderSize = 3;
			this.buttonStopTest.Name = "buttonStopTest";
			this.buttonStopTest.Click += new System.EventHandler(this.buttonStopTest_Click);
			//
			// progressBarControl1
			//
			resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
			this.progressBarControl1.ChannelColor = System.Drawing.Color.LightGray;
			this.progressBarControl1.Name = "progressBarControl1";
			this.progressBarControl1.Step = 5;
			this.progressBarControl1.TabStop = false;
			//
			// buttonStartTest
			//
			resources.ApplyResources(this.buttonStartTest, "buttonStartTest");
			this.buttonStartTest.BorderSize = 3;
			this.buttonStartTest.Name = "buttonStartTest";
			this.buttonStartTest.Click += new System.EventHandler(this.buttonStartTest_Click);
			//
			// buttonReset
			//
			resources.ApplyResources(this.buttonReset, "buttonReset");
			this.buttonReset.BorderSize = 3;
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
			//
			// tableControl1
			//
			resources.ApplyResources(this.tableControl1, "tableControl1");
			this.tableControl1.Controls.Add(this.rowControl1);
			this.tableControl1.Name = "tableControl1";
			this.tableControl1.Rows.Add(this.rowControl1);
			//
			// rowControl1
			//
			this.rowControl1.Columns.Add(this.columnControl1);
			this.rowControl1.Columns.Add(this.columnControl2);
			this.rowControl1.Columns.Add(this.columnControl3);
			this.rowControl1.Controls.Add(this.columnControl1);
			this.rowControl1.Controls.Add(this.columnControl2);
			this.rowControl1.Controls.Add(this.columnControl3);
			resources.ApplyResources(this.rowControl1, "rowControl1");
			this.rowControl1.Name = "rowControl1";
			//
			// columnControl1
			//
			resources.ApplyResources(this.columnControl1, "columnControl1");
			this.columnControl1.Controls.Add(this.panelRightStatus);
			this.columnControl1.Name = "columnControl1";
			//
			// panelRightStatus
			//
			resources.ApplyResources(this.panelRightStatus, "panelRightStatus");
			this.panelRightStatus.BackColor = System.Drawing.Color.White;
			this.panelRightStatus.BorderColor = System.Drawing.Color.Red;
			this.panelRightStatus.Controls.Add(this.labelFBTestDoneRight);
			this.panelRightStatus.Name = "panelRightStatus";
			this.panelRightStatus.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelRight_Layout);
			//
			// labelFBTestDoneRight
			//
			this.labelFBTestDoneRight.Image = null;
			resources.ApplyResources(this.labelFBTestDoneRight, "labelFBTestDoneRight");
			this.labelFBTestDoneRight.Name = "labelFBTestDoneRight";
			//
			// columnControl2
			//
			resources.ApplyResources(this.columnControl2, "columnControl2");
			this.columnControl2.Controls.Add(this.buttonStartTest);
			this.columnControl2.Controls.Add(this.sideSelector);
			this.columnControl2.Name = "columnControl2";
			this.columnControl2.WidthPixel = 125;
			this.columnControl2.WidthTypInt = 2;
			//
			// columnControl3
			//
			resources.ApplyResources(this.columnControl3, "columnControl3");
			this.columnControl3.Controls.Add(this.panelLeftStatus);
			this.columnControl3.Name = "columnControl3";
			//
			// panelLeftStatus
			//
			resources.ApplyResources(this.panelLeftStatus, "panelLeftStatus");
			this.panelLeftStatus.BackColor = System.Drawing.Color.White;
			this.panelLeftStatus.BorderColor = System.Drawing.Color.Blue;
			this.panelLeftStatus.Controls.Add(this.labelFBTestDoneLeft);
			this.panelLeftStatus.Name = "panelLeftStatus";
			this.panelLeftStatus.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelLeft_Layout);
			//
			// labelFBTestDoneLeft
			//
			this.labelFBTestDoneLeft.Image = null;
			resources.ApplyResources(this.labelFBTestDoneLeft, "labelFBTestDoneLeft");
			this.labelFBTestDoneLeft.Name = "labelFBTestDoneLeft";
			//
			// FeedbackControl
			//
			this.Controls.Add(this.tableControl1);
			this.Controls.Add(this.buttonStopTest);
			this.Controls.Add(this.progressBarControl1);
			this.Controls.Add(this.buttonReset);
			this.Name = "FeedbackControl";
			resources.ApplyResources(this, "$this");
			this.tableControl1.ResumeLayout(false);
			this.rowControl1.ResumeLayout(false);
			this.columnControl1.ResumeLayout(false);
			this.panelRightStatus.ResumeLayout(false);
			this.columnControl2.ResumeLayout(false);
			this.columnControl3.ResumeLayout(false);
			this.panelLeftStatus.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region FeedbackManagerWorker

		/// <summary>
		/// Runs the manager's feedback test in DoWork and forwards the manager's status events as
		/// Status through FireAsync; the control's Completed, Cancelled and Failed handlers are
		/// attached to this worker's base events.
		/// </summary>
		public sealed class FeedbackManagerWorker : AsyncOperation
		{
			private IFeedbackManagerNode _mgr;

			public FeedbackManagerWorker(ISynchronizeInvoke isi, IFeedbackManagerNode mgr)
				: base(isi)
			{
				_mgr = mgr;
			}

			public IFeedbackManagerNode FeedbackManager {
				get {
					return _mgr;
				}
			}

			public event StatusEventHandler Status;

			/// <summary>
			/// Detaches from status first so no progress arrives after a stop, then tells the
			/// manager to stop and returns the result of CancelAndWait.
			/// </summary>
			public bool Stop()
			{
				_mgr.OnStatus -= _mgr_OnStatus;

				_mgr.StopFeedbackTest();
				return CancelAndWait();
			}

			protected override void DoWork()
			{
				// Subscribed only around the StartFeedbackTest call, so status is forwarded only
				// while the test runs.
				_mgr.OnStatus += _mgr_OnStatus;
				_mgr.StartFeedbackTest(IsNewStrategy);
				_mgr.OnStatus -= _mgr_OnStatus;

				// A stop requested during the test is acknowledged after the test call returns.
				if (CancelRequested) {
					AcknowledgeCancel();
				}
			}

			private void _mgr_OnStatus(object sender, StatusEventArgs eventArgs)
			{
				// FireAsync runs under a lock on the worker instance.
				lock (this) {
					FireAsync(Status, new object[] { this, eventArgs });
				}
			}
		}
		#endregion
	}
}
