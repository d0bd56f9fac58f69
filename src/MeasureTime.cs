/*
 * Times an operation from construction to Dispose and, in development runs with a debugger
 * attached, appends one tab-separated result line to the clipboard. A stopwatch is created only
 * when a debugger is attached and the type is Startup or the build reports itself as a development
 * version. Timers without a stopwatch do nothing on Dispose except mark themselves done. Running
 * timers sit in a shared static list, so PauseOpenTimers and ResumeOpenTimers can stop and restart
 * all of them together, leaving the time in between out of the result. A Startup timer clears the
 * clipboard, so its line starts a new log that later timers append to.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using ZalleRo.AppFramework.Utils;

namespace ZalleRo.FittingApp.Fentanix
{
    public class MeasureTime : IDisposable
    {
        private const bool enableMeasurement = false;


        /// <summary>
        /// Holds every timer that got a stopwatch, from its constructor until its Dispose; the
        /// static pause and resume methods walk this list.
        /// </summary>
        private static List<MeasureTime> _timers = new List<MeasureTime>();
        /// <summary>
        /// Null when measurement was not enabled for this instance; Dispose and the static methods
        /// skip such timers.
        /// </summary>
        private Stopwatch _stopwatch;
        private Types _type;
        /// <summary>
        /// Makes the work in Dispose run once, whether it is called directly or from the finalizer.
        /// </summary>
        private bool _isDisposed;

        /// <summary>
        /// Selects the caption written in Dispose; Startup also decides whether the clipboard is
        /// cleared and lets a timer run outside development versions.
        /// </summary>
        public enum Types
        {
            SelectClient,
            CreateFitting,
            Recalculation,
            Startup,
            AftDialog,
            MftDialog,
            SttDialog,
            HiSelectionDialog,
            SystemSettingsDialog,
            ProgramManagerDialog,
            ProgramOptionsDialog,
            FeedbackTestDialog,
            HiOptionsDialog,
            AftModification,
            MftModification,
            SttModification,
            OcclusionLevel,
            ExperienceLevel,
            ActivateHi,
            DetectHi,
            ProgramManagerApply,
            AddPatient,
            CreateSnapshot,
            RestoreSnapshot,
            SelectProgram,
            Mute,
            FeedbackTest,
            ReadFittngFromHi,
            SaveToHi,
            SaveToDb,
            SaveToAccessories
        }

        public MeasureTime(Types type)
        {
            _type = type;
            _stopwatch = null;
            _isDisposed = false;

            if (Debugger.IsAttached)
            {
                // A Startup timer runs in any build with a debugger attached, but its result is
                // written only in a development version, because Dispose checks that condition
                // again.
                if (_type == Types.Startup || ChinookConfig.IsDevelopmentVersion())
                {
                    _timers.Add(this);
                    _stopwatch = new Stopwatch();
                    _stopwatch.Start();
                }
            }
        }

        public void Dispose()
        {

            if (!_isDisposed)
            {
                if (_stopwatch != null)
                {
                    _stopwatch.Stop();
                    // Removed before reporting, so pause and resume no longer touch this stopped
                    // timer.
                    _timers.Remove(this);

                    if (Debugger.IsAttached && ChinookConfig.IsDevelopmentVersion())
                    {
                        StringBuilder builder = new StringBuilder();

                        // Startup begins a fresh log by clearing the clipboard; every other type
                        // keeps the existing clipboard text and adds its line after it, so lines
                        // pile up across operations.
                        if (_type == Types.Startup)
                        {
                            Clipboard.Clear();
                        }
                        else
                        {
                            builder.Append(Clipboard.GetText());
                        }

                        // Each Types value has its own spaced-out caption here; a value added to
                        // Types needs a case, or its line starts with the statistics and no
                        // caption.
                        switch (_type)
                        {
                            case Types.SelectClient:
                                builder.Append("S E L E C T    C L I E N T");
                                break;
                            case Types.CreateFitting:
                                builder.Append("C R E A T E    F I T T I N G");
                                break;
                            case Types.Recalculation:
                                builder.Append("R E C A L C U L A T I O N");
                                break;
                            case Types.Startup:
                                builder.Append("S T A R T U P");
                                break;


                            case Types.HiSelectionDialog:
                                builder.Append("H I - S E L E C T I O N    D I A L OG");
                                break;
                            case Types.SystemSettingsDialog:
                                builder.Append("S Y S T E M - S E T T I N G S    D I A L O G");
                                break;
                            case Types.ProgramManagerDialog:
                                builder.Append("P R O G R A M - M A N A G E R    D I A L O G");
                                break;
                            case Types.ProgramOptionsDialog:
                                builder.Append("P R O G R A M - O P T I O N S    D I A L O G");
                                break;
                            case Types.FeedbackTestDialog:
                                builder.Append("F E E D B A C K - T E S T    D I A L O G");
                                break;
                            case Types.HiOptionsDialog:
                                builder.Append("H I - O P T I O N S    D I A L O G");
                                break;
                            case Types.MftDialog:
                                builder.Append("M F T    D I A L O G");
                                break;
                            case Types.AftDialog:
                                builder.Append("A F T    D I A L O G");
                                break;
                            case Types.SttDialog:
                                builder.Append("S T T    D I A L O G");
                                break;

                            case Types.MftModification:
                                builder.Append("M F T    M O D I F I C A T I O N");
                                break;
                            case Types.AftModification:
                                builder.Append("A F T    M O D I F I C A T I O N");
                                break;
                            case Types.SttModification:
                                builder.Append("S T T    M O D I F I C A T I O N");
                                break;

                            case Types.OcclusionLevel:
                                builder.Append("O C C L U S I O N    L E V E L");
                                break;
                            case Types.ExperienceLevel:
                                builder.Append("E X P E R I E N C E    L E V E L");
                                break;
                            case Types.ActivateHi:
                                builder.Append("A C T I V A T E    H I");
                                break;
                            case Types.DetectHi:
                                builder.Append("D E T E C T    H I");
                                break;
                            case Types.ProgramManagerApply:
                                builder.Append("P R O G R A M - M A N A G E R    A P P L Y");
                                break;
                            case Types.AddPatient:
                                builder.Append("A D D    P A T I E N T");
                                break;
                            case Types.CreateSnapshot:
                                builder.Append("C R E A T E    S N A P S H O T");
                                break;
                            case Types.RestoreSnapshot:
                                builder.Append("R E S T O R E    S N A P S H O T");
                                break;
                            case Types.SelectProgram:

                                builder.Append("S E L E C T    P R O G R A M");
                                break;
                            case Types.Mute:
                                builder.Append("M U T E");
                                break;
                            case Types.FeedbackTest:
                                builder.Append("F E E D B A C K - T E S T");
                                break;
                            case Types.ReadFittngFromHi:
                                builder.Append("R E A D   F I T T I N G");
                                break;
                            case Types.SaveToHi:
                                builder.Append("S A V E   T O   H I");
                                break;
                            case Types.SaveToDb:
                                builder.Append("S A V E   T O   D B");
                                break;
                            case Types.SaveToAccessories:
                                builder.Append("S A V E   T O   A C C E S S O R I E S");
                                break;
                        }

                        // The remaining fields are tab-separated so a pasted line splits into
                        // columns: stopwatch resolution and frequency, online activation, the link
                        // names, the current HI names for left and right, then the elapsed
                        // milliseconds.
                        builder.Append(
                            string.Format("\tStopwatch: IsInHighResolution={0}, Frequency={1}ticks/sec.",
                                Stopwatch.IsHighResolution, Stopwatch.Frequency));
                        builder.Append(string.Format("\tOnline activation: {0}\t", GuiConfig.OnlineActivation));
                        string[] links = ChinookConfig.CommunicationAvailableLinks;
                        // Links are joined with a comma and space and no trailing separator, so a,
                        // b, c gives "a, b, c". A null or empty array adds nothing and leaves an
                        // empty column between the online activation and HI left fields.
                        if (links != null && links.Length > 0)
                        {
                            for (int i = 0; i < links.Length; i++)
                            {
                                if (i > 0)
                                {
                                    builder.Append(", ");
                                }
                                builder.Append(links[i]);
                            }
                        }

                        builder.Append(string.Format("\tHI left: {0}",
                            CommonData.GetCurrentHiName(ZalleRo.AppFramework.Side.Left)));
                        builder.Append(string.Format("\tHI right: {0}",
                            CommonData.GetCurrentHiName(ZalleRo.AppFramework.Side.Right)));

                        // ElapsedMilliseconds counts only the time the stopwatch ran, so spans
                        // between PauseOpenTimers and ResumeOpenTimers are left out; 300 ms
                        // running, 1000 ms paused, then 200 ms running gives 500.
                        builder.Append(string.Format("\tElapsed time in ms\t{0}", _stopwatch.ElapsedMilliseconds));
                        builder.AppendLine();
                        Clipboard.SetText(builder.ToString());
                    }
                }

                _isDisposed = true;
                // Once the work is done the finalizer is no longer needed for this instance.
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Runs Dispose for a timer that was never disposed directly; the _isDisposed flag and
        /// SuppressFinalize keep that work from running twice.
        /// </summary>
        ~MeasureTime()
        {
            Dispose();
        }

        public static  void PauseOpenTimers()
        {
            // Only running stopwatches are stopped, so a second pause has no further effect.
            foreach (MeasureTime timer in _timers)
            {
                if(timer._stopwatch != null && timer._stopwatch.IsRunning)
                {
                    timer._stopwatch.Stop();
                }
            }
        }

        public static void ResumeOpenTimers()
        {
            // Every registered stopwatch is started again, including one already running;
            // Stopwatch.Start has no effect on a running stopwatch, and elapsed time keeps adding
            // on from where it stopped.
            foreach(MeasureTime timer in _timers)
            {
                if(timer._stopwatch != null)
                {
                    timer._stopwatch.Start();   
                }
            }
        }
    }
}
