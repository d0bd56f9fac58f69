/*
 * Checks that a sound calibration worker whose selected scene cannot be played ends as failed. It
 * switches the shared scene manager to a scene without media, builds a calibration over the shared
 * scene player and runs a worker for both sides. Then it checks the result from WaitUntilDone, the
 * Failed event, its exception type and the final status.
 */
using System;
using System.Threading;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.BizMultiMedia;
using ZalleRo.AppPlatform.SoundScenes;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class SoundCalibrationWorkerTests
	{
		[Fact]
		public void CalibrationThatCannotPlayItsSceneEndsTheWorkerAsFailed()
		{
			// The scene manager is created only if missing, so an instance from another test is
			// reused.
			if (SceneManager.Instance == null)
				SceneManager.CreateInstance();
			string selected = SceneManager.Instance.SceneSelector.SelectedSceneName;
			SceneManager.Instance.SceneSelector.SelectedSceneName = "SceneWithoutMedia";
			MultiMediaSoundCalibration calibration = new MultiMediaSoundCalibration(SceneManager.Instance.ScenePlayer, null);
			SoundCalibrationWorker worker = new SoundCalibrationWorker(null, calibration, Side.Both);
			ManualResetEventSlim failed = new ManualResetEventSlim();
			Exception failure = null;
			bool completed = false;
			worker.Completed += (s, e) => completed = true;
			worker.Failed += (s, e) => { failure = e.Exception; failed.Set(); };

			worker.Start();

			bool done = worker.WaitUntilDone();
			// The selection is restored before any assert, so a failing assert cannot leave the
			// shared selector changed.
			SceneManager.Instance.SceneSelector.SelectedSceneName = selected;
			Assert.False(done);
			// Waiting on the event means failure has been assigned before it is read, even if
			// Failed is raised on another thread.
			Assert.True(failed.Wait(TimeSpan.FromSeconds(10)));
			Assert.IsType<InvalidOperationException>(failure);
			Assert.False(completed);
			Assert.True(worker.IsDone);
			Assert.Equal(CalibrationState.Failed, worker.Status);
		}
	}
}
