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
	/// after a timeout so that a test never waits on a dialog (a thread left blocked is replaced by a new one).
	/// Points the application-data folders at a temp dir before the module's first use.
	/// </summary>
	internal static class UiThread
	{
		private static BlockingCollection<Action> _queue;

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
			ManualResetEventSlim done = new ManualResetEventSlim();
			_queue.Add(() =>
			{
				try { action(); }
				catch (Exception e) { error = e; }
				finally { done.Set(); }
			});
			if (!done.Wait(TimeSpan.FromSeconds(timeoutSeconds)))
			{
				// the dialogs left open are closed on their own thread, so that it goes on with the next test
				for (int i = 0; i < 10 && !done.IsSet; i++)
				{
					foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
						form.BeginInvoke(new Action(form.Close));
					done.Wait(TimeSpan.FromSeconds(1));
				}
				if (!done.IsSet)
					StartThread();
				throw new TimeoutException("UI code did not return within " + timeoutSeconds + " s (a modal dialog?)");
			}
			if (error != null)
				throw new Exception("UI code threw", error);
		}
	}
}
