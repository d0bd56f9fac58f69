// Stand-in for the platform's sound calibration: plays the calibration scene and sets the wave volume
// so that the level (computed from the mixer volume, no microphone here) meets the target level.
using System;
using System.Threading;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.MultiMedia;
using ZalleRo.AppPlatform.SoundScenes;

namespace ZalleRo.AppPlatform.BizMultiMedia
{
	public class MultiMediaSoundCalibration : IMultiMediaSoundCalibration
	{
		/// <summary>Level at full volume of the stand-in sound card, dB SPL.</summary>
		private const double _fullScaleLevel = 100d;
		private const double _subwooferOffset = -6d;

		private readonly IScenePlayer _player;
		private readonly IInputLevelMeasurementA _inputLevelMeasurement;
		private volatile CalibrationState _status = CalibrationState.Idle;
		private volatile bool _stopRequested;
		private double _soundLevel;

		public MultiMediaSoundCalibration(IScenePlayer player, IInputLevelMeasurementA inputLevelMeasurement)
		{
			_player = player;
			_inputLevelMeasurement = inputLevelMeasurement;
		}

		public CalibrationState Status => _status;

		public double SoundLevel => Interlocked.CompareExchange(ref _soundLevel, 0d, 0d);

		public void StartAdjustOverall()
		{
			Run(() =>
			{
				MultiMediaManager mmm = MultiMediaManager.Instance;
				double target = mmm.ConfigSettings.GetValueAsDouble("Calibration.TargetSoundLevel", 80d);
				double deviation = mmm.ConfigSettings.GetValueAsDouble("Calibration.SoundLevelDeviation", 1d);
				MixerLineControl wave = mmm.MixerController.GetMixerLineControl(MIXERLINE_COMPONENTTYPE.WaveOut);
				// step the volume towards the target level
				while (!_stopRequested)
				{
					double level = Measure(wave.Volume, false);
					if (Math.Abs(level - target) <= deviation || (level < target && wave.Volume >= 100) || (level > target && wave.Volume <= 0))
						return Math.Abs(level - target) <= deviation;
					wave.Volume += level < target ? 1 : -1;
					Thread.Sleep(20);
				}
				return false;
			});
		}

		public void StartMeasureVolume(bool isSubwoofer)
		{
			Run(() =>
			{
				MixerLineControl wave = MultiMediaManager.Instance.MixerController.GetMixerLineControl(MIXERLINE_COMPONENTTYPE.WaveOut);
				while (!_stopRequested)
				{
					Measure(wave.Volume, isSubwoofer);
					Thread.Sleep(100);
				}
				return true;
			});
		}

		public void Stop()
		{
			_stopRequested = true;
		}

		public void Dispose()
		{
			Stop();
		}

		private double Measure(int volume, bool isSubwoofer)
		{
			double level = volume <= 0 ? 0d : _fullScaleLevel + 20d * Math.Log10(volume / 100d);
			if (isSubwoofer)
				level += _subwooferOffset;
			Interlocked.Exchange(ref _soundLevel, Math.Max(0d, level));
			return level;
		}

		/// <summary>Runs the step on the calling (worker) thread with the scene playing.</summary>
		private void Run(Func<bool> step)
		{
			_stopRequested = false;
			_status = CalibrationState.Running;
			try
			{
				_player.Play();
				bool ok = step();
				_status = _stopRequested ? CalibrationState.Stopped : (ok ? CalibrationState.Completed : CalibrationState.Failed);
			}
			catch (Exception)
			{
				_status = CalibrationState.Failed;
				throw;
			}
			finally
			{
				_player.Stop();
			}
		}
	}
}
