/*
 * Runs a sound calibration as an asynchronous operation. The constructor fixes the mode and side,
 * and DoWork starts either a volume measurement or an overall adjustment on the calibration
 * object. Stop halts that object and then calls CancelAndWait, while Status and SoundLevel read
 * straight from it.
 */
using System;
using System.ComponentModel;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.BizMultiMedia;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Worker class for sound calibration
    /// </summary>
    public sealed class SoundCalibrationWorker : AsyncOperation
    {
        private bool _isSubwoofer;
        private IMultiMediaSoundCalibration _soundCalibration;
        private string _mode = "";
        private Side _side = new Side(Side.NotSet);

        /// <summary>
        /// This form always sets the mode to "Overall", so DoWork starts the overall adjustment and
        /// _isSubwoofer stays false.
        /// </summary>
        public SoundCalibrationWorker(ISynchronizeInvoke isi, IMultiMediaSoundCalibration soundCalibration, Side side) : base(isi)
        {
            _soundCalibration = soundCalibration;
            _side = side;
            _mode = "Overall";
        }

        public SoundCalibrationWorker(ISynchronizeInvoke isi, IMultiMediaSoundCalibration soundCalibration, Side side, string mode, bool isSubwoofer) : base(isi)
        {
            _soundCalibration = soundCalibration;
            _side = side;
            _mode = mode;
            _isSubwoofer = isSubwoofer;
        }

        public bool Stop()
        {
            // With no calibration object the stop call is skipped, but CancelAndWait still
            // supplies the result.
            if (_soundCalibration != null)
            {
                _soundCalibration.Stop();
            }

            return CancelAndWait();
        }

        public CalibrationState Status => _soundCalibration.Status;
        public double SoundLevel => _soundCalibration.SoundLevel;

        public string Mode => _mode;

        protected override void DoWork()
        {
            if (_soundCalibration != null)
            {
                // The substring test is case-sensitive: "Measure" or "MeasureLeft" starts volume
                // measurement, while "measure" or "Overall" starts the overall adjustment.
                if (_mode.Contains("Measure"))
                {
                    _soundCalibration.StartMeasureVolume(this._isSubwoofer);
                }
                else
                {
                    _soundCalibration.StartAdjustOverall();
                }
            }
        }
    }
}
