/*
 * Runs a dialog that calibrates the PC sound output. It has three tabs: automatic calibration of
 * the overall level, manual adjustment of the wave volume while a noise scene plays, and a
 * surround test that measures each speaker in turn. The wave and master mixer lines are opened
 * when the dialog is built, and each volume slider is kept in sync with them both ways. Each
 * measurement is run by a SoundCalibrationWorker, and one timer polls its level into the meters.
 * For the surround test a second timer moves on to the next speaker. The dialog ends through OK,
 * Cancel or closing the form, and each path closes the mixer calibration exactly once, saving or
 * discarding the settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.BizMultiMedia;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.MultiMedia;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.Zephyr.OpenLib;
using ZalleRo.AppPlatform.SoundScenes;
namespace ZalleRo.FittingApp.Fentanix
{
	//****************************************************************************************
	///<summary>
	/// Implements the sound setup dialog for testing and adapt the system audio configuration.
	///</summary>
	public class FormSoundSetup : FormDialogBase
	{
		#region Constants
		// Deviation of InputVolumeView, value based on the requested level +/- deviation.
		const int _inputVolumeViewDeviation = 30;
		#endregion

		#region Designer Fields
		private ZalleRo.AppPlatform.Gui.Button buttonCancel;
		private ZalleRo.AppPlatform.Gui.Button buttonOK;
		/// <summary>
		/// Fires every 2000 ms during the surround test; each tick ends the current speaker and
		/// starts the next, so each speaker is measured for about two seconds.
		/// </summary>
		private System.Windows.Forms.Timer timerMeasureTime;
		private System.Windows.Forms.TabPage tabPageSurroundAdjustment;
		private ZalleRo.AppPlatform.Gui.Label labelInfoSurround;
		private System.Windows.Forms.TabPage tabPageManualCalibration;
		private ZalleRo.AppPlatform.Gui.Label labelInfoManual;
		private System.Windows.Forms.TabPage tabPageAutomaticCalibration;
		private ZalleRo.AppPlatform.Gui.Label labelInfoAutomatic;
		private ZalleRo.AppPlatform.Gui.Button buttonStartAutoCalibration;
		private ZalleRo.AppPlatform.Gui.TabControl tabControlSoundSetup;
		private VolumeControl audioVolumeControlWave;
		private VolumeControl audioVolumeControlMaster;
		private ZalleRo.AppPlatform.Gui.Label labelVolumeWave;
		private ZalleRo.AppPlatform.Gui.Label labelVolumeMaster;
		private ZalleRo.AppPlatform.Gui.GroupBox groupBoxAutomaticCalibration;
		private ZalleRo.AppPlatform.Gui.GroupBox groupBoxSurroundAdjustment;
		private ZalleRo.AppPlatform.Gui.GroupBox groupBoxManualCalibration;
		private PlayButton playButtonManual;
		private InputLevelControl inputLevelControlAutoCalibration;
		private VolumeControl volumeControlManual;
		private ZalleRo.AppPlatform.Gui.Label labelPlayNoiseManual;
		private ZalleRo.AppPlatform.Gui.Label labelInputVolumeManual;
		private ZalleRo.AppPlatform.Gui.Label labelInputVolumeAutomatic;
		private SpeakerMeasureControl speakerMeasureControlLeftFront;
		private SpeakerMeasureControl speakerMeasureControlRightRear;
		private SpeakerMeasureControl speakerMeasureControlRightFront;
		private SpeakerMeasureControl speakerMeasureControlLeftRear;
		private SpeakerMeasureControl speakerMeasureControlSubwoofer;
		private SpeakerMeasureControl speakerMeasureControlCenterFront;
		/// <summary>
		/// Polls the running worker's SoundLevel into a level meter; no Interval is set, so it uses
		/// the Windows Forms default of 100 ms.
		/// </summary>
		private System.Windows.Forms.Timer timerSoundLevelUpdate;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Private Fields
		/// <summary>
		/// Base scene name for the calibration noise; the speaker ID is appended to it for
		/// per-speaker scenes (for example "CalibrationNoise" + "LeftFront"), and nothing is
		/// appended for the overall and manual runs.
		/// </summary>
		private static string _calibrationSceneNoise = @"CalibrationNoise";
		private static CategoryItem _calibrationCategory = new CategoryItem(MainCategory.Voice, SubCategory.Voice);
		private IMultiMediaSoundCalibration _soundCalibration = null;
		private SoundCalibrationWorker _soundCalibrationWorker = null;
		/// <summary>
		/// The single side picked by the last AdjustOverall or MeasureSpeaker call;
		/// SoundCalibrationWorker_Failed reports errors against it.
		/// </summary>
		private Side _Side = Side.NotSet;
		private MixerLineControl _mixerLineControlWave = null;
		private MixerLineControl _mixerLineControlMaster = null;
		/// <summary>
		/// Wave volume captured when an automatic calibration starts, so
		/// DisposeSoundCalibration(true) can put it back; InitTabPage clears it, so leaving the tab
		/// gives up the restore.
		/// </summary>
		private int? _initialVolumeWave = null;
		/// <summary>
		/// Level targets read by ReadConfiguration; they set the meter ranges and the pass window
		/// used by UpdateSurroundSoundLevel.
		/// </summary>
		private int _targetSoundLevel = 0;
		private int _soundLevelDeviation = 0;
		private int _channelSoundLevel = 0;
		private int _channelSoundLevelDeviation = 0;
		private int _subwooferSoundLevelDeviation = 0;
		/// <summary>
		/// Keyed by SpeakerId: _speakerTested marks speakers already played in the current surround
		/// run, and _speakerResult records whether each one's last level was inside its OK window.
		/// InitSpeakerSystem rebuilds both.
		/// </summary>
		private Dictionary<string, bool> _speakerTested = null;
		private Dictionary<string, bool> _speakerResult = null;
		/// <summary>
		/// Player state captured at start-up and applied again by CloseMixer when the dialog ends.
		/// </summary>
		private PlayerControlState _playerControlState = null;
		private BusyMessage _busyMessage = null;
		/// <summary>
		/// Set by CloseMixer so that FormClosing does not close the mixer calibration a second time
		/// after OK or Cancel.
		/// </summary>
		private bool _mixerClosed = false;
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the Form class.
		/// </summary>
		public FormSoundSetup()
		{
			// Order matters: InitControls reads the configuration that sets the meter ranges, and
			// InitCalibration opens the mixer lines that UpdateVolumeSlider reads at the end.
			InitializeComponent();

			InitInfoText();
			InitControls();

			// A mixer or player failure is shown, but the dialog still opens; the tab checks then
			// disable what cannot run.
			try
			{
				InitCalibration();
			}
			catch (Exception e)
			{
				MediaController.DisplayMediaControllerException(e);
			}

			tabControlSoundSetup.SelectedIndex = 0;
			InitTabPage();
			// The handler is attached only after the first explicit InitTabPage call, so later tab
			// switches run the page setup again.
			tabControlSoundSetup.SelectedIndexChanged += new EventHandler(tabControlSoundSetup_SelectedIndexChanged);

			// Sets the sliders from the current mixer volumes; both lines are null if InitMixer
			// failed, and then the sliders stay unchanged.
			UpdateVolumeSlider();
		}
		#endregion

		#region Properties and Methods
		/// <summary>
		/// Both accessors return null when no SceneManager instance exists.
		/// </summary>
		private ISceneSelector SceneSelector
		{
			get
			{
				if (SceneManager.Instance == null)
					return null;

				return SceneManager.Instance.SceneSelector;
			}
		}

		private IScenePlayer ScenePlayer
		{
			get
			{
				if (SceneManager.Instance == null)
					return null;

				return SceneManager.Instance.ScenePlayer;
			}
		}

		/// <summary>
		/// Any calibration needs PC sound optimization turned on and a mixer controller. InitMixer
		/// turns optimization off when it fails, so afterwards this is false.
		/// </summary>
		private bool IsCalibrationPossible
		{
			get
			{
				return (MultiMediaManager.Instance.OptimizePcSound && MultiMediaManager.Instance.MixerController != null);
			}
		}

		/// <summary>
		/// Automatic and surround calibration measure through the fitting, so they also need a
		/// current fitting; manual calibration does not.
		/// </summary>
		private bool IsAutomaticCalibrationPossible
		{
			get
			{
				return (IsCalibrationPossible && FittingUtils.CurrentFitting !=  null);
			}
		}

		/// <summary>
		/// The tab pages are added in the order Automatic, Manual, Surround, which gives the
		/// selected indices 0, 1 and 2 that InitTabPage and buttonOK_Click test.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSoundSetup));
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
            this.timerMeasureTime = new System.Windows.Forms.Timer(this.components);
            this.tabPageSurroundAdjustment = new System.Windows.Forms.TabPage();
            this.groupBoxSurroundAdjustment = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.speakerMeasureControlSubwoofer = new SpeakerMeasureControl();
            this.speakerMeasureControlCenterFront = new SpeakerMeasureControl();
            this.speakerMeasureControlRightRear = new SpeakerMeasureControl();
            this.speakerMeasureControlRightFront = new SpeakerMeasureControl();
            this.speakerMeasureControlLeftRear = new SpeakerMeasureControl();
            this.speakerMeasureControlLeftFront = new SpeakerMeasureControl();
            this.labelInfoSurround = new ZalleRo.AppPlatform.Gui.Label();
            this.audioVolumeControlWave = new VolumeControl();
            this.audioVolumeControlMaster = new VolumeControl();
            this.labelVolumeWave = new ZalleRo.AppPlatform.Gui.Label();
            this.labelVolumeMaster = new ZalleRo.AppPlatform.Gui.Label();
            this.tabPageManualCalibration = new System.Windows.Forms.TabPage();
            this.groupBoxManualCalibration = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.labelPlayNoiseManual = new ZalleRo.AppPlatform.Gui.Label();
            this.labelInputVolumeManual = new ZalleRo.AppPlatform.Gui.Label();
            this.volumeControlManual = new VolumeControl();
            this.playButtonManual = new PlayButton();
            this.labelInfoManual = new ZalleRo.AppPlatform.Gui.Label();
            this.tabPageAutomaticCalibration = new System.Windows.Forms.TabPage();
            this.groupBoxAutomaticCalibration = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.labelInputVolumeAutomatic = new ZalleRo.AppPlatform.Gui.Label();
            this.inputLevelControlAutoCalibration = new InputLevelControl();
            this.buttonStartAutoCalibration = new ZalleRo.AppPlatform.Gui.Button();
            this.labelInfoAutomatic = new ZalleRo.AppPlatform.Gui.Label();
            this.tabControlSoundSetup = new ZalleRo.AppPlatform.Gui.TabControl();
            this.timerSoundLevelUpdate = new System.Windows.Forms.Timer(this.components);
            this.panelDialogButtons.SuspendLayout();
            this.tabPageSurroundAdjustment.SuspendLayout();
            this.groupBoxSurroundAdjustment.SuspendLayout();
            this.tabPageManualCalibration.SuspendLayout();
            this.groupBoxManualCalibration.SuspendLayout();
            this.tabPageAutomaticCalibration.SuspendLayout();
            this.groupBoxAutomaticCalibration.SuspendLayout();
            this.inputLevelControlAutoCalibration.BeginInit();
            this.tabControlSoundSetup.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonOK);
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Border3DColor = System.Drawing.Color.White;
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Border3DColor = System.Drawing.Color.White;
            this.buttonOK.BorderSize = 3;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // timerMeasureTime
            // 
            this.timerMeasureTime.Interval = 2000;
            this.timerMeasureTime.Tick += new System.EventHandler(this.timerMeasureTime_Tick);
            // 
            // tabPageSurroundAdjustment
            // 
            this.tabPageSurroundAdjustment.Controls.Add(this.groupBoxSurroundAdjustment);
            this.tabPageSurroundAdjustment.Controls.Add(this.labelInfoSurround);
            this.tabPageSurroundAdjustment.Controls.Add(this.audioVolumeControlWave);
            this.tabPageSurroundAdjustment.Controls.Add(this.audioVolumeControlMaster);
            this.tabPageSurroundAdjustment.Controls.Add(this.labelVolumeWave);
            this.tabPageSurroundAdjustment.Controls.Add(this.labelVolumeMaster);
            resources.ApplyResources(this.tabPageSurroundAdjustment, "tabPageSurroundAdjustment");
            this.tabPageSurroundAdjustment.Name = "tabPageSurroundAdjustment";
            this.tabPageSurroundAdjustment.UseVisualStyleBackColor = true;
            // 
            // groupBoxSurroundAdjustment
            // 
            this.groupBoxSurroundAdjustment.BorderSize = 1;
            this.groupBoxSurroundAdjustment.Controls.Add(this.speakerMeasureControlSubwoofer);
            this.groupBoxSurroundAdjustment.Controls.Add(this.speakerMeasureControlCenterFront);
            this.groupBoxSurroundAdjustment.Controls.Add(this.speakerMeasureControlRightRear);
            this.groupBoxSurroundAdjustment.Controls.Add(this.speakerMeasureControlRightFront);
            this.groupBoxSurroundAdjustment.Controls.Add(this.speakerMeasureControlLeftRear);
            this.groupBoxSurroundAdjustment.Controls.Add(this.speakerMeasureControlLeftFront);
            resources.ApplyResources(this.groupBoxSurroundAdjustment, "groupBoxSurroundAdjustment");
            this.groupBoxSurroundAdjustment.Name = "groupBoxSurroundAdjustment";
            this.groupBoxSurroundAdjustment.TabStop = false;
            // 
            // speakerMeasureControlSubwoofer
            // 
            this.speakerMeasureControlSubwoofer.LabelText = "Subwoofer";
            resources.ApplyResources(this.speakerMeasureControlSubwoofer, "speakerMeasureControlSubwoofer");
            this.speakerMeasureControlSubwoofer.Name = "speakerMeasureControlSubwoofer";
            this.speakerMeasureControlSubwoofer.SpeakerId = "Subwoofer";
            // 
            // speakerMeasureControlCenterFront
            // 
            this.speakerMeasureControlCenterFront.LabelText = "Speaker Front Center";
            resources.ApplyResources(this.speakerMeasureControlCenterFront, "speakerMeasureControlCenterFront");
            this.speakerMeasureControlCenterFront.Name = "speakerMeasureControlCenterFront";
            this.speakerMeasureControlCenterFront.SpeakerId = "CenterFront";
            // 
            // speakerMeasureControlRightRear
            // 
            this.speakerMeasureControlRightRear.LabelText = "Speaker Rear Right";
            resources.ApplyResources(this.speakerMeasureControlRightRear, "speakerMeasureControlRightRear");
            this.speakerMeasureControlRightRear.Name = "speakerMeasureControlRightRear";
            this.speakerMeasureControlRightRear.SpeakerId = "RightRear";
            // 
            // speakerMeasureControlRightFront
            // 
            this.speakerMeasureControlRightFront.LabelText = "Speaker Front Right";
            resources.ApplyResources(this.speakerMeasureControlRightFront, "speakerMeasureControlRightFront");
            this.speakerMeasureControlRightFront.Name = "speakerMeasureControlRightFront";
            this.speakerMeasureControlRightFront.SpeakerId = "RightFront";
            // 
            // speakerMeasureControlLeftRear
            // 
            this.speakerMeasureControlLeftRear.LabelText = "Speaker Rear Left";
            resources.ApplyResources(this.speakerMeasureControlLeftRear, "speakerMeasureControlLeftRear");
            this.speakerMeasureControlLeftRear.Name = "speakerMeasureControlLeftRear";
            this.speakerMeasureControlLeftRear.SpeakerId = "LeftRear";
            // 
            // speakerMeasureControlLeftFront
            // 
            this.speakerMeasureControlLeftFront.LabelText = "Speaker Front Left";
            resources.ApplyResources(this.speakerMeasureControlLeftFront, "speakerMeasureControlLeftFront");
            this.speakerMeasureControlLeftFront.Name = "speakerMeasureControlLeftFront";
            this.speakerMeasureControlLeftFront.SpeakerId = "LeftFront";
            // 
            // labelInfoSurround
            // 
            this.labelInfoSurround.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
            this.labelInfoSurround.Image = null;
            resources.ApplyResources(this.labelInfoSurround, "labelInfoSurround");
            this.labelInfoSurround.Name = "labelInfoSurround";
            // 
            // audioVolumeControlWave
            // 
            resources.ApplyResources(this.audioVolumeControlWave, "audioVolumeControlWave");
            this.audioVolumeControlWave.Name = "audioVolumeControlWave";
            // 
            // audioVolumeControlMaster
            // 
            resources.ApplyResources(this.audioVolumeControlMaster, "audioVolumeControlMaster");
            this.audioVolumeControlMaster.Name = "audioVolumeControlMaster";
            // 
            // labelVolumeWave
            // 
            resources.ApplyResources(this.labelVolumeWave, "labelVolumeWave");
            this.labelVolumeWave.Image = null;
            this.labelVolumeWave.Name = "labelVolumeWave";
            // 
            // labelVolumeMaster
            // 
            resources.ApplyResources(this.labelVolumeMaster, "labelVolumeMaster");
            this.labelVolumeMaster.Image = null;
            this.labelVolumeMaster.Name = "labelVolumeMaster";
            // 
            // tabPageManualCalibration
            // 
            this.tabPageManualCalibration.Controls.Add(this.groupBoxManualCalibration);
            this.tabPageManualCalibration.Controls.Add(this.labelInfoManual);
            resources.ApplyResources(this.tabPageManualCalibration, "tabPageManualCalibration");
            this.tabPageManualCalibration.Name = "tabPageManualCalibration";
            this.tabPageManualCalibration.UseVisualStyleBackColor = true;
            // 
            // groupBoxManualCalibration
            // 
            this.groupBoxManualCalibration.BorderSize = 1;
            this.groupBoxManualCalibration.Controls.Add(this.labelPlayNoiseManual);
            this.groupBoxManualCalibration.Controls.Add(this.labelInputVolumeManual);
            this.groupBoxManualCalibration.Controls.Add(this.volumeControlManual);
            this.groupBoxManualCalibration.Controls.Add(this.playButtonManual);
            resources.ApplyResources(this.groupBoxManualCalibration, "groupBoxManualCalibration");
            this.groupBoxManualCalibration.Name = "groupBoxManualCalibration";
            this.groupBoxManualCalibration.TabStop = false;
            // 
            // labelPlayNoiseManual
            // 
            this.labelPlayNoiseManual.Image = null;
            resources.ApplyResources(this.labelPlayNoiseManual, "labelPlayNoiseManual");
            this.labelPlayNoiseManual.Name = "labelPlayNoiseManual";
            // 
            // labelInputVolumeManual
            // 
            this.labelInputVolumeManual.Image = null;
            resources.ApplyResources(this.labelInputVolumeManual, "labelInputVolumeManual");
            this.labelInputVolumeManual.Name = "labelInputVolumeManual";
            // 
            // volumeControlManual
            // 
            resources.ApplyResources(this.volumeControlManual, "volumeControlManual");
            this.volumeControlManual.Name = "volumeControlManual";
            // 
            // playButtonManual
            // 
            resources.ApplyResources(this.playButtonManual, "playButtonManual");
            this.playButtonManual.Name = "playButtonManual";
            this.playButtonManual.PlayerStateChanged += new System.EventHandler(this.playButtonManual_PlayerStateChanged);
            // 
            // labelInfoManual
            // 
            this.labelInfoManual.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
            this.labelInfoManual.Image = null;
            resources.ApplyResources(this.labelInfoManual, "labelInfoManual");
            this.labelInfoManual.Name = "labelInfoManual";
            // 
            // tabPageAutomaticCalibration
            // 
            this.tabPageAutomaticCalibration.Controls.Add(this.groupBoxAutomaticCalibration);
            this.tabPageAutomaticCalibration.Controls.Add(this.labelInfoAutomatic);
            resources.ApplyResources(this.tabPageAutomaticCalibration, "tabPageAutomaticCalibration");
            this.tabPageAutomaticCalibration.Name = "tabPageAutomaticCalibration";
            this.tabPageAutomaticCalibration.UseVisualStyleBackColor = true;
            // 
            // groupBoxAutomaticCalibration
            // 
            this.groupBoxAutomaticCalibration.BorderSize = 1;
            this.groupBoxAutomaticCalibration.Controls.Add(this.labelInputVolumeAutomatic);
            this.groupBoxAutomaticCalibration.Controls.Add(this.inputLevelControlAutoCalibration);
            this.groupBoxAutomaticCalibration.Controls.Add(this.buttonStartAutoCalibration);
            resources.ApplyResources(this.groupBoxAutomaticCalibration, "groupBoxAutomaticCalibration");
            this.groupBoxAutomaticCalibration.Name = "groupBoxAutomaticCalibration";
            this.groupBoxAutomaticCalibration.TabStop = false;
            // 
            // labelInputVolumeAutomatic
            // 
            this.labelInputVolumeAutomatic.Image = null;
            resources.ApplyResources(this.labelInputVolumeAutomatic, "labelInputVolumeAutomatic");
            this.labelInputVolumeAutomatic.Name = "labelInputVolumeAutomatic";
            // 
            // inputLevelControlAutoCalibration
            // 
            resources.ApplyResources(this.inputLevelControlAutoCalibration, "inputLevelControlAutoCalibration");
            this.inputLevelControlAutoCalibration.Name = "inputLevelControlAutoCalibration";
            // 
            // buttonStartAutoCalibration
            // 
            this.buttonStartAutoCalibration.Border3DColor = System.Drawing.Color.White;
            this.buttonStartAutoCalibration.BorderSize = 3;
            resources.ApplyResources(this.buttonStartAutoCalibration, "buttonStartAutoCalibration");
            this.buttonStartAutoCalibration.Name = "buttonStartAutoCalibration";
            this.buttonStartAutoCalibration.Click += new System.EventHandler(this.buttonStartAutoCalibration_Click);
            // 
            // labelInfoAutomatic
            // 
            this.labelInfoAutomatic.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
            this.labelInfoAutomatic.Image = null;
            resources.ApplyResources(this.labelInfoAutomatic, "labelInfoAutomatic");
            this.labelInfoAutomatic.Name = "labelInfoAutomatic";
            // 
            // tabControlSoundSetup
            // 
            this.tabControlSoundSetup.Controls.Add(this.tabPageAutomaticCalibration);
            this.tabControlSoundSetup.Controls.Add(this.tabPageManualCalibration);
            this.tabControlSoundSetup.Controls.Add(this.tabPageSurroundAdjustment);
            resources.ApplyResources(this.tabControlSoundSetup, "tabControlSoundSetup");
            this.tabControlSoundSetup.Name = "tabControlSoundSetup";
            this.tabControlSoundSetup.SelectedIndex = 0;
            this.tabControlSoundSetup.TabEdgeSize = new System.Drawing.Size(12, 12);
            // 
            // timerSoundLevelUpdate
            // 
            this.timerSoundLevelUpdate.Tick += new System.EventHandler(this.timerSoundLevelUpdate_Tick);
            // 
            // FormSoundSetup
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControlSoundSetup);
            this.Name = "FormSoundSetup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSoundSetup_FormClosing);
            this.Controls.SetChildIndex(this.tabControlSoundSetup, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            this.tabPageSurroundAdjustment.ResumeLayout(false);
            this.groupBoxSurroundAdjustment.ResumeLayout(false);
            this.tabPageManualCalibration.ResumeLayout(false);
            this.groupBoxManualCalibration.ResumeLayout(false);
            this.tabPageAutomaticCalibration.ResumeLayout(false);
            this.groupBoxAutomaticCalibration.ResumeLayout(false);
            this.inputLevelControlAutoCalibration.EndInit();
            this.tabControlSoundSetup.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		private void InitInfoText()
		{
			// The Vista suffix picks a separate text key, for example
			// "Text.SoundCalibrationInfoManualVista" instead of "Text.SoundCalibrationInfoManual".
			string versionInfoString = ProductInfo.WindowsMainVersion == WindowsMainVersion.Vista ? @"Vista" : "";

			labelInfoAutomatic.Text = GuiStrings.GetString("Text.SoundCalibrationInfoAutomatic" + versionInfoString);
			labelInfoManual.Text = GuiStrings.GetString("Text.SoundCalibrationInfoManual" + versionInfoString);
			labelInfoSurround.Text = GuiStrings.GetString("Text.SoundCalibrationInfoSurround" + versionInfoString);
		}

		private void InitControls()
		{
			// Adding each speaker control again to the group box it already belongs to moves it
			// within the collection. This sequence sets the order in which the loops over the
			// group box, including the surround test, visit the speakers.
			groupBoxSurroundAdjustment.Controls.Add(this.speakerMeasureControlLeftFront);
			groupBoxSurroundAdjustment.Controls.Add(this.speakerMeasureControlCenterFront);
			groupBoxSurroundAdjustment.Controls.Add(this.speakerMeasureControlRightFront);
			groupBoxSurroundAdjustment.Controls.Add(this.speakerMeasureControlRightRear);
			groupBoxSurroundAdjustment.Controls.Add(this.speakerMeasureControlSubwoofer);
			groupBoxSurroundAdjustment.Controls.Add(this.speakerMeasureControlLeftRear);

			// Every speaker button shares one handler, which tells the speakers apart by the
			// button's Tag.
			speakerMeasureControlLeftFront.PlayButton.PlayerStateChanged += new EventHandler(playButton_PlayerStateChanged);
			speakerMeasureControlCenterFront.PlayButton.PlayerStateChanged += new EventHandler(playButton_PlayerStateChanged);
			speakerMeasureControlRightFront.PlayButton.PlayerStateChanged += new EventHandler(playButton_PlayerStateChanged);
			speakerMeasureControlRightRear.PlayButton.PlayerStateChanged += new EventHandler(playButton_PlayerStateChanged);
			speakerMeasureControlSubwoofer.PlayButton.PlayerStateChanged += new EventHandler(playButton_PlayerStateChanged);
			speakerMeasureControlLeftRear.PlayButton.PlayerStateChanged += new EventHandler(playButton_PlayerStateChanged);

			// All three sliders work in 0–100 and write straight to the mixer volume through their
			// ValueChanged handlers.
			ColorSlider sliderManual = volumeControlManual.Slider;
			sliderManual.Maximum = 100;
			sliderManual.Minimum = 0;
			sliderManual.ValueChanged += new EventHandler(volumeControlManual_ValueChanged);

			ColorSlider sliderAutomatic = audioVolumeControlWave.Slider;
			sliderAutomatic.Maximum = 100;
			sliderAutomatic.Minimum = 0;
			sliderAutomatic.ValueChanged += new EventHandler(audioVolumeControlWave_ValueChanged);

			ColorSlider sliderSurround = audioVolumeControlMaster.Slider;
			sliderSurround.Maximum = 100;
			sliderSurround.Minimum = 0;
			sliderSurround.ValueChanged += new EventHandler(audioVolumeControlMaster_ValueChanged);

			// Must run before the meter ranges below are set, because they are derived from the
			// configured levels.
			ReadConfiguration();

			// The meter shows the target plus or minus 30; with the default target of 80 it spans
			// 50 to 110, with the OK band centred on 80.
			inputLevelControlAutoCalibration.MaxLevel = _targetSoundLevel + _inputVolumeViewDeviation;
			inputLevelControlAutoCalibration.MinLevel = _targetSoundLevel - _inputVolumeViewDeviation;
			inputLevelControlAutoCalibration.OkLevel = _targetSoundLevel;
			inputLevelControlAutoCalibration.OkLevelDeviation = _soundLevelDeviation;

			foreach (Control control in groupBoxSurroundAdjustment.Controls)
			{
				// Surround meters centre on the channel level instead (default 75, span 45 to
				// 105). The subwoofer gets its own wider tolerance, 6 by default, against 1 for
				// the other channels.
				if (control is SpeakerMeasureControl)
				{
					((SpeakerMeasureControl)control).InputLevelControl.MaxLevel = _channelSoundLevel + _inputVolumeViewDeviation;
					((SpeakerMeasureControl)control).InputLevelControl.MinLevel = _channelSoundLevel - _inputVolumeViewDeviation;
					((SpeakerMeasureControl)control).InputLevelControl.OkLevel = _channelSoundLevel;

					if (((SpeakerMeasureControl)control).SpeakerId == speakerMeasureControlSubwoofer.SpeakerId)
					{
						((SpeakerMeasureControl)control).InputLevelControl.OkLevelDeviation = _subwooferSoundLevelDeviation;
					}
					else
					{
						((SpeakerMeasureControl)control).InputLevelControl.OkLevelDeviation = _channelSoundLevelDeviation;
					}
				}
			}
		}
		#endregion

		#region initialize form
		/// <summary>
		/// Load required audio resources for the sound setup. 
		/// </summary>
		private void InitCalibration()
		{
			InitMixer();
			
			// Captured after the mixer enters calibration mode; CloseMixer applies it again.
			_playerControlState = PlayerControlState.GetCurrentState(true, true);
		}

		/// <summary>
		/// Initialize Tab Pages
		/// </summary>
		private void InitTabPage()
		{
			// Any surround run or measurement is stopped first, so switching tabs never leaves
			// noise playing or a worker running.
			StopSurroundAdjustment();
			
			_initialVolumeWave = null;

			// Controls are re-enabled here, and the tab setup below may disable them again when
			// its calibration is not possible.
			buttonOK.Enabled = true;
			audioVolumeControlMaster.Enabled = true;
			audioVolumeControlWave.Enabled = true;
	
			if (tabControlSoundSetup.SelectedIndex == 0)
			{
				InitAutoCalibrationTab();
			}

			if (tabControlSoundSetup.SelectedIndex == 1)
			{
				InitManualCalibrationTab();
			}

			if (tabControlSoundSetup.SelectedIndex == 2)
			{
				InitSurroundAdjustmentTab();
			}

			// On Vista the master slider and its label are hidden on every tab, and only the wave
			// volume can be adjusted.
			if(ProductInfo.WindowsMainVersion == WindowsMainVersion.Vista)
			{
				audioVolumeControlMaster.Visible = false;
				labelVolumeMaster.Visible = false;
			}
		}

		private void InitAutoCalibrationTab()
		{
			// The shared volume sliders and labels are moved onto the selected page; adding a
			// control to a new parent removes it from its previous page.
			tabPageAutomaticCalibration.Controls.Add(audioVolumeControlWave);
			tabPageAutomaticCalibration.Controls.Add(audioVolumeControlMaster);
			tabPageAutomaticCalibration.Controls.Add(labelVolumeWave);
			tabPageAutomaticCalibration.Controls.Add(labelVolumeMaster);

			// Clears the meter so that a reading from an earlier run is not shown.
			inputLevelControlAutoCalibration.Level = 0;

			if (!IsAutomaticCalibrationPossible)
			{
				// Disables every control now on the page, including the shared volume sliders just
				// moved here.
				foreach (Control control in tabPageAutomaticCalibration.Controls)
				{
					control.Enabled = false;
				}
			}
			else
			{
				buttonStartAutoCalibration.Enabled = true;
			}
		}

		private void InitManualCalibrationTab()
		{
			tabPageManualCalibration.Controls.Add(audioVolumeControlWave);
			tabPageManualCalibration.Controls.Add(audioVolumeControlMaster);
			tabPageManualCalibration.Controls.Add(labelVolumeWave);
			tabPageManualCalibration.Controls.Add(labelVolumeMaster);

			if (!IsCalibrationPossible)
			{
				foreach (Control control in tabPageManualCalibration.Controls)
				{
					control.Enabled = false;
				}
			}
			else
			{
				playButtonManual.Enabled = true;
				// Resets the manual play button so that it is not left playing from a previous
				// visit to the tab.
				playButtonManual.PlayerState = PlayButton.MediaState.Stop;
			}
		}

		private void InitSurroundAdjustmentTab()
		{
			tabPageSurroundAdjustment.Controls.Add(audioVolumeControlWave);
			tabPageSurroundAdjustment.Controls.Add(audioVolumeControlMaster);
			tabPageSurroundAdjustment.Controls.Add(labelVolumeWave);
			tabPageSurroundAdjustment.Controls.Add(labelVolumeMaster);

			// Resets the tested flags, results and meters whenever the surround tab is entered.
			InitSpeakerSystem();

			if (!IsAutomaticCalibrationPossible)
			{
				foreach (Control control in tabPageSurroundAdjustment.Controls)
				{
					control.Enabled = false;
				}
			}
			else
			{
				EnableMeasureControls();
			}
		}

		private void InitSpeakerSystem()
		{
			// Both dictionaries hold the same six speaker IDs, all false. SurroundAdjustmentResult
			// counts any speaker still false as not adjusted.
			_speakerTested = new Dictionary<string, bool>();
			_speakerTested.Add(speakerMeasureControlLeftFront.SpeakerId, false);
			_speakerTested.Add(speakerMeasureControlRightFront.SpeakerId, false);
			_speakerTested.Add(speakerMeasureControlLeftRear.SpeakerId, false);
			_speakerTested.Add(speakerMeasureControlRightRear.SpeakerId, false);
			_speakerTested.Add(speakerMeasureControlCenterFront.SpeakerId, false);
			_speakerTested.Add(speakerMeasureControlSubwoofer.SpeakerId, false);

			_speakerResult = new Dictionary<string, bool>();
			_speakerResult.Add(speakerMeasureControlLeftFront.SpeakerId, false);
			_speakerResult.Add(speakerMeasureControlRightFront.SpeakerId, false);
			_speakerResult.Add(speakerMeasureControlLeftRear.SpeakerId, false);
			_speakerResult.Add(speakerMeasureControlRightRear.SpeakerId, false);
			_speakerResult.Add(speakerMeasureControlCenterFront.SpeakerId, false);
			_speakerResult.Add(speakerMeasureControlSubwoofer.SpeakerId, false);

			foreach (Control control in groupBoxSurroundAdjustment.Controls)
			{
				if (control is SpeakerMeasureControl)
				{
					((SpeakerMeasureControl)control).InputLevelControl.Level = 0;
				}
			}
		}
		#endregion

		#region Helper-Methods
		/// <summary>
		/// Each value is compared before it is set, so writing a slider does not raise ValueChanged
		/// and write the same volume back to the mixer.
		/// </summary>
		private void UpdateVolumeSlider()
		{
			try
			{
				if ((_mixerLineControlWave != null))
				{
					if (audioVolumeControlWave.Slider.Value != _mixerLineControlWave.Volume)
					{
						audioVolumeControlWave.Slider.Value = _mixerLineControlWave.Volume;
					}
					if (volumeControlManual.Slider.Value != _mixerLineControlWave.Volume)
					{
						volumeControlManual.Slider.Value = _mixerLineControlWave.Volume;
					}
				}

				if ((_mixerLineControlMaster != null))
				{
					if (audioVolumeControlMaster.Slider.Value != _mixerLineControlMaster.Volume)
					{
						audioVolumeControlMaster.Slider.Value = _mixerLineControlMaster.Volume;
					}
				}
			}
			catch (Exception e)
			{
				MediaController.DisplayMediaControllerException(e);
			}
		}

		/// <summary>
		/// Fetches the input level measurement feature for the side, selects the calibration noise
		/// scene for the speaker, and wraps both in a new calibration object. The method returns
		/// the _soundCalibration field, so when no fitting, feature or scene media is found it
		/// returns whatever the field already holds.
		/// </summary>
		private IMultiMediaSoundCalibration GetSoundCalibration(Side side, string speaker)
		{
			if (FittingUtils.CurrentFitting != null)
			{
				IHIFeature soundCalibration = (FittingTools.GetCurrentFitting(side).GetProgramNode(FittingTools.GetCurrentFitting(side).BaseProgramId)).GetFeature(typeof(IInputLevelMeasurementA));

				// feature is not mapped to program since it is permanent -so retest get it through fitting
				if (soundCalibration == null)
					soundCalibration = FittingTools.GetCurrentFitting(side).GetFeature(typeof(IInputLevelMeasurementA));

				if (soundCalibration != null)
				{
					try
					{
						SceneSelector.SelectedCategory = _calibrationCategory;
						// For example, speaker "Subwoofer" selects scene
						// "CalibrationNoiseSubwoofer", and an empty speaker selects
						// "CalibrationNoise".
						SceneSelector.SelectedSceneName = _calibrationSceneNoise + speaker;

						if (ScenePlayer.SceneMedia != null)
						{
							_soundCalibration = new MultiMediaSoundCalibration(ScenePlayer, soundCalibration as IInputLevelMeasurementA);
						}
						else
						{
							MediaController.DisplayMediaControllerException(null);
						}
					}
					catch (Exception e)
					{
						MediaController.DisplayMediaControllerException(e);
					}
				}
			}

			return _soundCalibration;
		}

		private void InitMixer()
		{
			try
			{
				// get instances
				IMixerController mixerController = MultiMediaManager.Instance.MixerController;
				// Both lines subscribe to MixerLineChanged, so volume changes made outside the
				// dialog move the sliders.
				_mixerLineControlWave = mixerController.GetMixerLineControl(MIXERLINE_COMPONENTTYPE.WaveOut);

				if (_mixerLineControlWave != null)
					_mixerLineControlWave.MixerLineChanged += new EventHandler(MixerLineChanged);
				
				_mixerLineControlMaster = mixerController.GetMixerLineControl(MIXERLINE_COMPONENTTYPE.DestinationSpeakers);
				if (_mixerLineControlMaster != null)
					_mixerLineControlMaster.MixerLineChanged += new EventHandler(MixerLineChanged);

				// init mixer mode
				MultiMediaManager.Instance.MixerController.CalibrationInit();
			}
			catch (Exception e)
			{
				// After a failure the lines are cleared and PC sound optimization is switched off,
				// so IsCalibrationPossible becomes false and every tab disables its controls.
				_mixerLineControlWave = null; ;
				_mixerLineControlMaster = null;

				MultiMediaManager.Instance.OptimizePcSound = false;
				MultiMediaManager.Instance.MixerController.IgnoreMixerControlErrors = true;

				MediaController.DisplayMediaControllerException(e);
			}
		}
		#endregion

		#region Calibration Helper Methods
		/// <summary>
		/// Only the meter whose SpeakerId appears in the worker's Mode is updated, for example Mode
		/// "Measure LeftFront". No speaker ID is contained in another, so exactly one meter
		/// matches.
		/// </summary>
		private void UpdateSurroundSoundLevel(int value)
		{
			foreach (Control control in groupBoxSurroundAdjustment.Controls)
			{
				if (control is SpeakerMeasureControl && _soundCalibrationWorker.Mode.Contains(((SpeakerMeasureControl)control).SpeakerId))
				{
					((SpeakerMeasureControl)control).InputLevelControl.Level = value;
					((SpeakerMeasureControl)control).InputLevelControl.Refresh();

					if(_speakerResult.ContainsKey(((SpeakerMeasureControl)control).SpeakerId))
					{
						// The pass window is OkLevel minus deviation (inclusive) up to OkLevel
						// plus deviation (exclusive). With 75 and 1, a reading of 74 or 75 passes
						// and 76 fails; for the subwoofer, with deviation 6, 69 to 80 passes.
						if (value < ((SpeakerMeasureControl)control).InputLevelControl.OkLevel + ((SpeakerMeasureControl)control).InputLevelControl.OkLevelDeviation
						&& value >= ((SpeakerMeasureControl)control).InputLevelControl.OkLevel - ((SpeakerMeasureControl)control).InputLevelControl.OkLevelDeviation)
						{
							_speakerResult[((SpeakerMeasureControl)control).SpeakerId] = true;
						}
						else
						{
							_speakerResult[((SpeakerMeasureControl)control).SpeakerId] = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs the automatic overall calibration on one side. It needs a current patient, and does
		/// nothing without one.
		/// </summary>
		private void AdjustOverall()
		{
			ICurrentPatient patient = CommonData.FacadeRoot.GetPatientNode().GetCurrentPatient();

			if (patient == null)
				return;

			DisableMeasureControls();

			Side originalSides = FittingTools.FittingSides.ToSide();
			Side workingsSides = originalSides;

			// The wave volume is remembered before the worker changes it, so a failure or cancel
			// can restore it.
			if (_mixerLineControlWave != null)
				_initialVolumeWave = _mixerLineControlWave.Volume;

			try
			{
				using (AppCursor.Wait())
				{
					// Prepares the fitting workflow for all fitting sides, then keeps the first
					// side without a problem as the single working side. If every side has a
					// problem, workingsSides keeps the combined value.
					IWorkflowContext wc = CommonData.FacadeRoot.PrepareWorkflow(TaskGroupDefinition.Fitting, workingsSides, true, true);
					
					foreach (Side side in originalSides)
					{
						if (!wc.Result.HasProblem(side))
						{
							workingsSides = side;
							_Side = workingsSides;
							break;
						}
					}
				}

				IMultiMediaSoundCalibration soundCalibration = GetSoundCalibration(workingsSides, "");
				
				if (soundCalibration != null && workingsSides != Side.NotSet)
				{
					_soundCalibrationWorker = new SoundCalibrationWorker(this, soundCalibration, workingsSides);
					// Completed is hooked only for the overall run; per-speaker runs end through
					// the measure timer instead.
					_soundCalibrationWorker.Completed += new EventHandler(SoundCalibrationWorker_Completed);
					_soundCalibrationWorker.Failed += new ThreadExceptionEventHandler(SoundCalibrationWorker_Failed);
					_soundCalibrationWorker.Start();
					// Starts polling the worker's level into the automatic meter.
					timerSoundLevelUpdate.Start();
				}
				else
				{
					EnableMeasureControls();
					DisposeSoundCalibration(true);
				}
			}
			catch (Exception exception)
			{
				timerSoundLevelUpdate.Stop();
				EnableMeasureControls();
				DisposeSoundCalibration(true);
				
				FittingTools.ShowResult(exception, workingsSides, "Caption.SoundCalibration");
			}
		}

		private void StartSurroundAdjustment()
		{
			// Resets everything and locks the controls before the first speaker is chosen. If no
			// speaker can be chosen, the controls are unlocked again at once.
			StopSurroundAdjustment();
			DisableMeasureControls();
			InitSpeakerSystem();
			if (!SurroundAdjustment())
			{
				EnableMeasureControls();
			}
		}

		private void StopSurroundAdjustment()
		{
			timerMeasureTime.Stop();
			timerSoundLevelUpdate.Stop();

			// Only a running worker is stopped; a finished or failed worker stays referenced, so
			// its Status and Mode can still be read.
			if ((_soundCalibrationWorker != null) && _soundCalibrationWorker.Status == CalibrationState.Running)
			{
				_soundCalibrationWorker.Stop();
			}
			if (ScenePlayer != null)
			{
				ScenePlayer.Stop();
			}

			// Each measurement creates a new calibration object, so the previous one is disposed
			// and cleared here.
			if (_soundCalibration != null)
			{
				_soundCalibration.Dispose();
				_soundCalibration = null;
			}
		}

		/// <summary>
		/// Plays the next untested speaker. It stops every speaker button, picks the first speaker
		/// in the group box's collection order whose tested flag is false, marks it tested, sets
		/// its button to Play and starts the two-second timer. Returns false once every speaker has
		/// been tested.
		/// </summary>
		private bool SurroundAdjustment()
		{
			Control currentSpeakerAdjustment = null;

			foreach (Control control in groupBoxSurroundAdjustment.Controls)
			{
				if (control is SpeakerMeasureControl)
				{
					((SpeakerMeasureControl)control).PlayButton.PlayerState = PlayButton.MediaState.Stop;
				}
			}

			foreach (Control control in groupBoxSurroundAdjustment.Controls)
			{
				if (control is SpeakerMeasureControl 
				&& _speakerTested.ContainsKey(((SpeakerMeasureControl)control).SpeakerId) 
				&& !_speakerTested[((SpeakerMeasureControl)control).SpeakerId])
				{
					_speakerTested[((SpeakerMeasureControl)control).SpeakerId] = true;
					currentSpeakerAdjustment = control;
					break;
				}
			}

			if (currentSpeakerAdjustment == null)
			{
				return false;
			}

			foreach (Control control in groupBoxSurroundAdjustment.Controls)
			{
				// If the PlayButton raises PlayerStateChanged for this change,
				// playButton_PlayerStateChanged starts MeasureSpeaker for this speaker.
				if (control is SpeakerMeasureControl 
				&& ((SpeakerMeasureControl)control).SpeakerId == ((SpeakerMeasureControl)currentSpeakerAdjustment).SpeakerId)
				{
					((SpeakerMeasureControl)control).PlayButton.PlayerState = PlayButton.MediaState.Play;
				}
			}

			timerMeasureTime.Start();
			return true;
		}

		/// <summary>
		/// Measures a single speaker, choosing the side the same way as AdjustOverall and using the
		/// speaker's own noise scene.
		/// </summary>
		private void MeasureSpeaker(string speakerId)
		{
			ICurrentPatient patient = CommonData.FacadeRoot.GetPatientNode().GetCurrentPatient();

			if (patient == null)
				return;

			Side originalSides = FittingTools.FittingSides.ToSide();
			Side workingsSides = originalSides;

			try
			{
				using (AppCursor.Wait())
				{
					IWorkflowContext wc = CommonData.FacadeRoot.PrepareWorkflow(TaskGroupDefinition.Fitting, workingsSides, true, true);

					foreach (Side side in originalSides)
					{
						if (!wc.Result.HasProblem(side))
						{
							workingsSides = side;
							_Side = workingsSides;
							break;
						}
					}
				}

				IMultiMediaSoundCalibration soundCalibration = GetSoundCalibration(workingsSides, speakerId);
				
				if (soundCalibration != null && workingsSides != Side.NotSet)
				{
					// The mode string "Measure " + speakerId is how the level poll finds this
					// speaker's meter; the last argument is true only for the subwoofer.
					_soundCalibrationWorker = new SoundCalibrationWorker(this, soundCalibration, workingsSides, "Measure " + speakerId, speakerId == "Subwoofer");
					_soundCalibrationWorker.Failed += new ThreadExceptionEventHandler(SoundCalibrationWorker_Failed);
					_soundCalibrationWorker.Start();
					timerSoundLevelUpdate.Start();
				}
				else
				{
					EnableMeasureControls();
					DisposeSoundCalibration(true);
				}
			}
			catch (Exception exception)
			{
				timerMeasureTime.Stop();
				timerSoundLevelUpdate.Stop();
				EnableMeasureControls();
				DisposeSoundCalibration(true);
				
				FittingTools.ShowResult(exception, workingsSides, "Caption.SoundCalibration");
			}
		}

		private void SurroundAdjustmentResult()
		{
			// A speaker that was never in its window, or was not reached, stays false. The user is
			// then asked whether to close anyway; answering No leaves the dialog open with the
			// measured results.
			if (_speakerResult.ContainsValue(false))
			{
				if (MsgBox.Show
				(
					 GuiStrings.GetString("Msg.SoundCalibrationSurroundNotAdjusted")
					,GuiStrings.GetString("Caption.SoundCalibration")
					,MessageBoxButtons.YesNo
					,MessageBoxIcon.Hand
				) == DialogResult.Yes)
				{
					// Closing saves the current mixer settings even though not every speaker
					// passed.
					DisposeSoundCalibration(false);
					CloseMixer(true);
					Close();
				}
			}
			else
			{
				MsgBox.Show
				(
					 GuiStrings.GetString("Msg.SoundCalibrationSucessful")
					,GuiStrings.GetString("Caption.SoundCalibration")
					,MessageBoxButtons.OK
					,MessageBoxIcon.Information
				);

				DisposeSoundCalibration(false);
				CloseMixer(true);
				Close();
			}
		}

		/// <summary>
		/// Locks OK, the start button, the volume sliders and every speaker control while a
		/// measurement runs, so none of them can start a second run or change the volume
		/// mid-measurement.
		/// </summary>
		private void DisableMeasureControls()
		{
			buttonOK.Enabled = false;
			buttonStartAutoCalibration.Enabled = false;
			audioVolumeControlMaster.Enabled = false;
			audioVolumeControlWave.Enabled = false;
			foreach (Control control in groupBoxSurroundAdjustment.Controls)
			{
				if (control is SpeakerMeasureControl)
				{
					((SpeakerMeasureControl)control).Enabled = false;
				}
			}
		}

		private void EnableMeasureControls()
		{
			buttonOK.Enabled = true;
			buttonStartAutoCalibration.Enabled = true;
			audioVolumeControlMaster.Enabled = true;
			audioVolumeControlWave.Enabled = true;
			// Disposing the busy message raises BusyMessage_Disposed, which stops both timers.
			if (_busyMessage != null)
			{
				_busyMessage.Dispose();
				_busyMessage = null;
			}

			foreach (Control control in groupBoxSurroundAdjustment.Controls)
			{
				// init measure position
				if (control is SpeakerMeasureControl)
				{
					((SpeakerMeasureControl)control).Enabled = true;
					((SpeakerMeasureControl)control).PlayButton.PlayerState = PlayButton.MediaState.Stop;
				}
			}
		}

		/// <summary>
		/// CalibrationClose receives the negation of saveSettings: OK passes true here and so
		/// closes with false, while Cancel closes with true. The line subscriptions are then
		/// removed and the player state from start-up is applied again.
		/// </summary>
		private void CloseMixer(bool saveSettings)
		{
			_mixerClosed = true;

			MultiMediaManager.Instance.MixerController.CalibrationClose(!saveSettings);

			if (_mixerLineControlWave != null)
			{
				_mixerLineControlWave.MixerLineChanged -= new EventHandler(MixerLineChanged);
				_mixerLineControlWave = null;
			}

			if (_mixerLineControlMaster != null)
			{
				_mixerLineControlMaster.MixerLineChanged -= new EventHandler(MixerLineChanged);
				_mixerLineControlMaster = null;
			}

			_playerControlState.Apply(true);
		}

		/// <summary>
		/// Stops any run, optionally restores the wave volume captured by AdjustOverall, and writes
		/// the level configuration back. The restore happens only when a volume was captured.
		/// </summary>
		private void DisposeSoundCalibration(bool restoreInitialMixerSettings)
		{
			StopSurroundAdjustment();
		
			if (restoreInitialMixerSettings)
			{
				if (_initialVolumeWave != null)
					_mixerLineControlWave.Volume = (int)_initialVolumeWave;
			}

			WriteConfiguration();
		}
		#endregion

		#region Configuration
		/// <summary>
		/// Values are read as doubles and truncated to int, so a stored 79.9 becomes 79. The
		/// defaults are used when a key is absent.
		/// </summary>
		private void ReadConfiguration()
		{
			_targetSoundLevel = (int)MultiMediaManager.Instance.ConfigSettings.GetValueAsDouble("Calibration.TargetSoundLevel", 80d);

			_soundLevelDeviation = (int)MultiMediaManager.Instance.ConfigSettings.GetValueAsDouble("Calibration.SoundLevelDeviation", 1d);
			_channelSoundLevel = (int)MultiMediaManager.Instance.ConfigSettings.GetValueAsDouble("Measuring.ChannelSoundLevel", 75d);
			_channelSoundLevelDeviation = (int)MultiMediaManager.Instance.ConfigSettings.GetValueAsDouble("Measuring.ChannelSoundLevelDeviation", 1d);
			_subwooferSoundLevelDeviation = (int)MultiMediaManager.Instance.ConfigSettings.GetValueAsDouble("Measuring.SubwooferSoundLevelDeviation", 6d);
		}
		/// <summary>
		/// Uses the same five keys as ReadConfiguration; renaming one in only one of the two
		/// methods would split the stored value.
		/// </summary>
		private void WriteConfiguration()
		{
			MultiMediaManager.Instance.ConfigSettings.SetValue("Calibration.TargetSoundLevel", (double)_targetSoundLevel);
			MultiMediaManager.Instance.ConfigSettings.SetValue("Calibration.SoundLevelDeviation", (double)_soundLevelDeviation);
			MultiMediaManager.Instance.ConfigSettings.SetValue("Measuring.ChannelSoundLevel", (double)_channelSoundLevel);
			MultiMediaManager.Instance.ConfigSettings.SetValue("Measuring.ChannelSoundLevelDeviation", (double)_channelSoundLevelDeviation);
			MultiMediaManager.Instance.ConfigSettings.SetValue("Measuring.SubwooferSoundLevelDeviation", (double)_subwooferSoundLevelDeviation);
		}
		#endregion

		#region Ui Event handler

		/// <summary>
		/// Cancel restores the captured wave volume and closes the mixer calibration without
		/// saving.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				DisposeSoundCalibration(true);
				CloseMixer(false);
			}
			catch (Exception exception)
			{
				MediaController.DisplayMediaControllerException(exception);
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// On the two calibration tabs, OK keeps the current volume and closes the mixer
			// calibration with saving. On the surround tab, OK instead starts the speaker test
			// behind a busy message.
			if (tabControlSoundSetup.SelectedIndex != 2)
			{
				try
				{
					IpfgFittingLogging.FALogHelper.TraceCommand(this, "MixerControlConfig.Save", this, "WaveVolume", _mixerLineControlWave.Volume);
					IpfgFittingLogging.FALogHelper.TraceCommand(this, "MixerControlConfig.Save", this, "WaveVolume", _mixerLineControlWave.Volume);
                    DisposeSoundCalibration(false);
					CloseMixer(true);
				}
				catch (Exception exception)
				{
					MediaController.DisplayMediaControllerException(exception);
				}
			}
			else if (IsAutomaticCalibrationPossible)
			{
				// The busy message is disposed when the test ends, and disposing it also stops the
				// test timers.
				_busyMessage = BusyMessage.Show(GuiStrings.GetString("Msg.SoundTestAdjustment"), BusyMessage.Animation.SpeakerRight);
				_busyMessage.Disposed += new EventHandler(BusyMessage_Disposed);
				StartSurroundAdjustment();
			}
		}

		private void buttonStartAutoCalibration_Click(object sender, EventArgs e)
		{
			AdjustOverall();
		}

		private void playButtonManual_PlayerStateChanged(object sender, EventArgs e)
		{
			if (playButtonManual.PlayerState == PlayButton.MediaState.Play)
			{
				try
				{
					// Manual play uses the base noise scene with no speaker suffix; missing scene
					// media puts the button into the Error state.
					SceneSelector.SelectedCategory = _calibrationCategory;
					SceneSelector.SelectedSceneName = _calibrationSceneNoise;

					if (ScenePlayer.SceneMedia != null)
					{
						ScenePlayer.Play();
					}
					else
					{
						MediaController.DisplayMediaControllerException(null);
						playButtonManual.PlayerState = PlayButton.MediaState.Error;
					}
				}
				catch (Exception exception)
				{
					MediaController.DisplayMediaControllerException(exception);
					playButtonManual.PlayerState = PlayButton.MediaState.Error;
				}
			}
			else
			{
				if (ScenePlayer != null)
				{
					ScenePlayer.Stop();
				}
			}
		}

		/// <summary>
		/// Handles every speaker button. Any state change stops the current measurement, and only a
		/// change to Play goes on to silence the other speakers and measure the one whose ID is in
		/// the button's Tag.
		/// </summary>
		private void playButton_PlayerStateChanged(object sender, EventArgs e)
		{
			((PlayButton)sender).Refresh();

			StopSurroundAdjustment();

			if (((PlayButton)sender).PlayerState != PlayButton.MediaState.Play)
			{
				return;
			}

			foreach (Control control in groupBoxSurroundAdjustment.Controls)
			{
				// The button's Tag is compared with SpeakerId, so it must hold the speaker ID
				// string of its SpeakerMeasureControl.
				if (control is SpeakerMeasureControl 
				&& ((SpeakerMeasureControl)control).SpeakerId != ((PlayButton)sender).Tag.ToString())
				{
					((SpeakerMeasureControl)control).PlayButton.PlayerState = PlayButton.MediaState.Stop;
				}
			}

			if (((PlayButton)sender).PlayerState == PlayButton.MediaState.Play)
			{
				MeasureSpeaker(((PlayButton)sender).Tag.ToString());
			}

			System.Threading.Thread.Sleep(300);
		}

		private void volumeControlManual_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				// When the mixer line is null, the resulting exception is caught here and shown
				// through MediaController.
				if (_mixerLineControlWave.Volume != volumeControlManual.Slider.Value)
				{
					_mixerLineControlWave.Volume = volumeControlManual.Slider.Value;
				}
			}
			catch (Exception exception)
			{
				MediaController.DisplayMediaControllerException(exception);
			}
		}

		private void audioVolumeControlWave_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				if (_mixerLineControlWave.Volume != audioVolumeControlWave.Slider.Value)
				{
					_mixerLineControlWave.Volume = audioVolumeControlWave.Slider.Value;
				}
			}
			catch (Exception exception)
			{
				MediaController.DisplayMediaControllerException(exception);
			}
		}

		private void audioVolumeControlMaster_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				if (_mixerLineControlMaster.Volume != audioVolumeControlMaster.Slider.Value)
				{
					_mixerLineControlMaster.Volume = audioVolumeControlMaster.Slider.Value;
				}
			}
			catch (Exception exception)
			{
				MediaController.DisplayMediaControllerException(exception);
			}
		}

		private void tabControlSoundSetup_SelectedIndexChanged(object sender, EventArgs e)
		{
			InitTabPage();
		}

		/// <summary>
		/// Routes the polled level: Mode "Overall" feeds the automatic tab's meter, and any other
		/// mode goes to the surround meters and their pass check.
		/// </summary>
		private void timerSoundLevelUpdate_Tick(object sender, EventArgs e)
		{
			if (_soundCalibrationWorker != null)
			{
				if (_soundCalibrationWorker.Mode == "Overall")
				{
					inputLevelControlAutoCalibration.Level = (int)_soundCalibrationWorker.SoundLevel;
					inputLevelControlAutoCalibration.Refresh();
				}
				else
				{
					UpdateSurroundSoundLevel((int)_soundCalibrationWorker.SoundLevel);
				}
			}
		}

		/// <summary>
		/// Ends the current speaker after its two seconds and starts the next. When none are left,
		/// it unlocks the controls and shows the overall result.
		/// </summary>
		private void timerMeasureTime_Tick(object sender, EventArgs e)
		{
			StopSurroundAdjustment();
			if (!SurroundAdjustment())
			{
				EnableMeasureControls();
			
				SurroundAdjustmentResult();
			}
		}

		/// <summary>
		/// Any worker failure stops both timers, unlocks the controls, restores the wave volume,
		/// and reports the error against the side chosen for the run.
		/// </summary>
		private void SoundCalibrationWorker_Failed(object sender, ThreadExceptionEventArgs e)
		{
			timerMeasureTime.Stop();
			timerSoundLevelUpdate.Stop();
			EnableMeasureControls();
			DisposeSoundCalibration(true);
			FittingTools.ShowResult(e.Exception, _Side, "Caption.SoundCalibration");
		}

		/// <summary>
		/// Runs only for the overall calibration, and keeps the volume the worker reached. Success
		/// is shown only if the worker's Status is Completed, and the meter is then set to the
		/// target level.
		/// </summary>
		private void SoundCalibrationWorker_Completed(object sender, EventArgs e)
		{
			timerMeasureTime.Stop();
			timerSoundLevelUpdate.Stop();
			
			EnableMeasureControls();
			
			DisposeSoundCalibration(false);

			if (_soundCalibrationWorker.Status == CalibrationState.Completed)
			{
				inputLevelControlAutoCalibration.Level = _targetSoundLevel;
				inputLevelControlAutoCalibration.Refresh();

				MsgBox.Show
				(
					 GuiStrings.GetString("Msg.SoundCalibrationSucessful")
					,GuiStrings.GetString("Caption.SoundCalibration")
					,MessageBoxButtons.OK
					,MessageBoxIcon.Information
				);
			}
		}

		/// <summary>
		/// Raised by either mixer line when its volume changes outside the dialog.
		/// </summary>
		private void MixerLineChanged(object sender, EventArgs e)
		{
			UpdateVolumeSlider();
		}

		private void FormSoundSetup_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The form cannot close while a worker is running.
			if (_soundCalibrationWorker != null && _soundCalibrationWorker.Status == CalibrationState.Running)
			{
				e.Cancel = true;
			}
			else if (!_mixerClosed)
			{
				// Closing without OK or Cancel behaves like Cancel.
				try
				{
					DisposeSoundCalibration(true);
					CloseMixer(false);
				}
				catch (Exception exception)
				{
					MediaController.DisplayMediaControllerException(exception);
				}
			}
		}

		private void BusyMessage_Disposed(object sender, EventArgs e)
		{
			timerMeasureTime.Stop();
			timerSoundLevelUpdate.Stop();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container, which owns both timers.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
