/*
 * Sets up and tears down the sound-scene media stack and feeds audiogram data to the hearing-loss
 * simulator. InitSoundScenes prepares the resource locator, creates the multimedia manager and, on
 * success, creates the scene manager, whose media-info callback later sets a flag guarded by a
 * lock. CleanUpSoundScenes stores any non-default media language and collection in the config and
 * then closes the managers. The static constructor subscribes to patient changes, so each patient
 * switch pushes the new patient's air-conduction thresholds and UCL, resampled to the default
 * frequency grid, into HearingLoss.
 */
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.BizMultiMedia;
using ZalleRo.AppPlatform.MultiMedia;
using ZalleRo.AppPlatform.MultiMediaUtils;
using ZalleRo.AppPlatform.SoundScenes;
using ZalleRo.FittingApp.SoundScenes;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Collections.Generic;

namespace ZalleRo.FittingApp.Fentanix
{
    internal static class SoundScenesHelper
    {
        #region Fields

        /// <summary>
        /// Storage names passed to GetStorage for the DAC and external-device configurations.
        /// </summary>
        private const string _MediaManagerConfig = "MediaManager.config";
        private const string _ExternalDeviceConfig = "ExternalDevice.config";

        /// <summary>
        /// Set to true only by InitMediaInfoCompleted and always accessed through
        /// SoundScenesInitialized under _initLock.
        /// </summary>
        private static bool _soundScenesInitialized;
        /// <summary>
        /// Lock object for the initialized flag; being public, other code can also lock on it.
        /// </summary>
        public static object _initLock;

        #endregion

        #region Constructor

        /// <summary>
        /// Runs before the class is first used, so the patient-change subscription exists from that
        /// point on.
        /// </summary>
        static SoundScenesHelper()
        {
            _soundScenesInitialized = false;
            _initLock = new object();
            ClientTools.SelectedPatientChanged += new EventHandler(ClientTools_SelectedPatientChanged);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Any exception is only traced, so a failed start leaves the flag false and may leave
        /// SceneManager.Instance null; callers should check both. The flag can still be false right
        /// after a successful call, because only the completion callback sets it.
        /// </summary>
        public static void InitSoundScenes()
        {
            try
            {
                // media manager init
                ResourceLocator.Initialize();
                // The return code decides below whether scenes and languages are set up at all.
                ResourceLocator.ReturnCode retCode = ResourceLocator.InitMediaCollection(Config.Instance.MediaCollection, "SoundScenesV2.XML");
            	// Maps each multimedia config type to the storage named by its constant.
            	IDictionary<MultiMediaManager.ConfigType, IStorage> configStorages = new Dictionary<MultiMediaManager.ConfigType, IStorage>();
            	configStorages.Add(MultiMediaManager.ConfigType.DACSettings,
            	                   ResourceLocator.GetStorage(_MediaManagerConfig, StorageType.SharedMultiMediaConfig));
            	configStorages.Add(MultiMediaManager.ConfigType.ExternalDeviceSettings,
            	                   ResourceLocator.GetStorage(_ExternalDeviceConfig, StorageType.SharedExternalDeviceConfig));
                // Created before the return code is checked, so the media manager exists even when
                // the collection failed to initialize.
                MultiMediaManager.CreateInstance(configStorages, new ExternalPlayerFactory());
                if (retCode == ResourceLocator.ReturnCode.Success)
                {
                    // When the config holds no media language, the UI language's two-letter ISO
                    // code is used instead, so a German UI gives "de".
                    ResourceLocator.CurrentMediaLanguageCode = Config.Instance.MediaLanguageCode != null ?
                                                Config.Instance.MediaLanguageCode : Languages.Instance.CurrentUILanguage.TwoLetterISOLanguageName;
                    ResourceLocator.CurrentUiLanguageCode = Languages.Instance.CurrentUILanguage.TwoLetterISOLanguageName;
                    SceneManager.CreateInstance();
                    // Speech and noisy-environment categories are excluded before media info
                    // loads.
                    SceneManager.Instance.CategoryManager.ExcludeCategories(MainCategory.Speech, MainCategory.NoisyEnvironment);
                    SceneManager.Instance.InitMediaInfo(InitMediaInfoCompleted);
                }

                // Runs whether or not the collection initialized successfully.
                SoundScenesUI.StartUpdateUI();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Completion callback from InitMediaInfo; when it reports an error, the flag stays false.
        /// </summary>
        private static void InitMediaInfoCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                SoundScenesInitialized = true;
            }
        }

        /// <summary>
        /// Read and written under _initLock, which keeps the callback's write and callers' reads on
        /// one lock; only this class can set it.
        /// </summary>
        public static bool SoundScenesInitialized
        {
            get
            {
                lock (_initLock)
                {
                    return _soundScenesInitialized;
                }
            }

            private set
            {
                lock (_initLock)
                {
                    _soundScenesInitialized = value;
                }
            }
        }

        /// <summary>
        /// A value equal to the default is stored as null, so the next InitSoundScenes falls back
        /// again; for the language this means the UI language. The config is saved before the scene
        /// manager and then the media manager are closed.
        /// </summary>
        public static void CleanUpSoundScenes()
        {
            // sound scenes
            Config.Instance.MediaLanguageCode = ResourceLocator.CurrentMediaLanguageCode != ResourceLocator.DefaultMediaLanguageCode ? ResourceLocator.CurrentMediaLanguageCode : null;
            Config.Instance.MediaCollection = ResourceLocator.CurrentMediaCollection != ResourceLocator.DefaultMediaCollection ? ResourceLocator.CurrentMediaCollection : null;
            Config.Save();

            // The scene manager exists only after a successful initialization, so it is closed
            // only when present.
            if (SceneManager.Instance != null)
            {
                SceneManager.CloseInstance();
            }

            // close media players
            MultiMediaManager.CloseInstance();
        }

        /// <summary>
        /// Refreshes the simulator audiogram whenever the selected patient changes.
        /// </summary>
        private static void ClientTools_SelectedPatientChanged(object sender, EventArgs e)
        {
            UpdateHLSimulatorAudiogram();
        }

        /// <summary>
        /// Does nothing without a current patient. Each side's arrays sit at index (int)side; a
        /// side with no audiogram, AC curve or UCL curve keeps a null entry, and that null is
        /// passed on to SetAudiogram.
        /// </summary>
        public static void UpdateHLSimulatorAudiogram()
        {
            if (FittingUtils.CurrentPatient != null)
            {
                double[][] threshold = new double[2][];
                double[][] ucl = new double[2][];

                foreach (ESide side in Side.Sides)
                {
                    // The cast turns the enum value into a Side so it can index the arrays and
                    // query the diagnostics.
                    Side coreSide = (Side)side;
                    Audiogram audi = FittingUtils.CurrentPatient.GetDiagnostics(coreSide).Audiogram;
                    if (audi != null)
                    {
                        if (audi.AC != null)
                        {
                            threshold[(int)coreSide] = Interpolate(audi.AC.Points);
                        }
                        if (audi.UCL != null)
                        {
                            ucl[(int)coreSide] = Interpolate(audi.UCL.Points);
                        }
                    }
                }
                HearingLoss.SetAudiogram(threshold[0], threshold[1],
                                     ucl[0], ucl[1]);
            }
        }

        /// <summary>
        /// Takes the audiogram as given instead of the patient's, and fills only the given side;
        /// the other side's entries stay null. With a null srcAudi, all four arguments are null.
        /// </summary>
        public static void UpdateHLSimulatorAudiogram(Side side, Audiogram srcAudi)
        {
            double[][] threshold = new double[2][];
            double[][] ucl = new double[2][];
            if (srcAudi != null)
            {
                if (srcAudi.AC != null)
                {
                    threshold[(int)side] = Interpolate(srcAudi.AC.Points);
                }
                if (srcAudi.UCL != null)
                {
                    ucl[(int)side] = Interpolate(srcAudi.UCL.Points);
                }
            }

            HearingLoss.SetAudiogram(threshold[0], threshold[1],
                                     ucl[0], ucl[1]);
        }

        /// <summary>
        /// Builds a frequency response from the points, extrapolates it horizontally first and then
        /// maps it onto the default specific-frequency grid, so every curve returned here uses that
        /// same grid.
        /// </summary>
        public static double[] Interpolate(ZalleRo.AppPlatform.Hipi.ITwoAssociationArray points)
        {
            FrequencyResponseEx curve = new FrequencyResponseEx(points);
            curve.ExtrapolateHorizontal();
            curve.MapToNewGrid(SpecificFrequencies.Values(SpecificFrequencies.Name.Default));
            return curve.Value;
        }

        #endregion
    }
}
