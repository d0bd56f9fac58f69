using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>
	/// Runs test code on one long-lived STA thread, where every control of the tests is created, and gives up
	/// after a timeout so that a test never waits on a dialog (the next test's code runs once the thread is free: never two at once).
	/// Points the application-data folders at a temp dir before the module's first use.
	/// </summary>
	internal static class UiThread
	{
		private static BlockingCollection<Action> _queue;
		// the end of the action that the thread runs, and of the one that a test last waited for in vain
		private static ManualResetEventSlim _running, _waitedFor;

		public static readonly string HomeDir = Path.Combine(Path.GetTempPath(), "fentanix-tests-" + Guid.NewGuid().ToString("N"));

		static UiThread()
		{
			Directory.CreateDirectory(HomeDir);
			Environment.SetEnvironmentVariable("HOME", HomeDir);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(HomeDir, ".config"));
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(HomeDir, ".local", "share"));
			// No message box may wait for an answer: each one takes its default answer.
			ZalleRo.AppPlatform.Gui.MsgBox.AutoExporting = true;
			StartThread();
		}

		private static void StartThread()
		{
			BlockingCollection<Action> queue = new BlockingCollection<Action>();
			Thread thread = new Thread(() =>
			{
				foreach (Action action in queue.GetConsumingEnumerable())
					action();
			});
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			_queue = queue;
		}

		public static void Run(Action action, int timeoutSeconds = 30)
		{
			Exception error = null;
			ManualResetEventSlim started = new ManualResetEventSlim(), done = new ManualResetEventSlim();
			int state = 0;
			_queue.Add(() =>
			{
				// the action of a test that gave up waiting for the thread does not run
				if (Interlocked.CompareExchange(ref state, 1, 0) != 0)
					return;
				_running = done;
				started.Set();
				try { action(); }
				catch (Exception e) { error = e; }
				finally { done.Set(); }
			});
			// an earlier test's action that overran may still hold the thread: this one waits for it for its own time, or not at all
			// once a test has waited for that action in vain (so that a run whose thread is blocked for good ends)
			ManualResetEventSlim waitedFor = _waitedFor;
			int wait = waitedFor != null && !waitedFor.IsSet ? 0 : timeoutSeconds;
			if (!started.Wait(TimeSpan.FromSeconds(wait)) && Interlocked.CompareExchange(ref state, 2, 0) == 0)
			{
				_waitedFor = _running;
				throw new TimeoutException("UI code did not start within " + wait + " s (an earlier test's UI code has not returned)");
			}
			if (!done.Wait(TimeSpan.FromSeconds(timeoutSeconds)))
			{
				// the dialogs left open are closed on their own thread, so that it ends the action; the next test's action waits for it
				for (int i = 0; i < 10 && !done.IsSet; i++)
				{
					foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
						form.BeginInvoke(new Action(form.Close));
					done.Wait(TimeSpan.FromSeconds(1));
				}
				throw new TimeoutException("UI code did not return within " + timeoutSeconds + " s (a modal dialog?)");
			}
			if (error != null)
				throw new Exception("UI code threw", error);
		}
	}
}
