using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>The jobs that depend on the simulated instruments' model, chosen as the stand-in's setting does.</summary>
	public class InstrumentJobTests
	{
		/// <summary>Runs the action; the first modal form that it opens is closed and returned.</summary>
		private static Form RunModal(Action action)
		{
			Form shown = null;
			Timer timer = new Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				Form f = Application.OpenForms.Cast<Form>().LastOrDefault(o => o.Modal);
				if (f == null || shown != null)
					return;
				shown = f;
				f.Close();
			};
			timer.Start();
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); }
			return shown;
		}

		private static void Execute(ZalleRo.AppPlatform.GuiFramework.CommandKey key)
		{
			Commands.Manager.Commands[key].Execute();
		}

		[Fact]
		public void DeviceErrorOnDetectionShowsTheExceptionForm()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				SimulatedProgrammingInterface.DeviceError = true;
				try
				{
					Form shown = RunModal(() => Execute(Commands.CmdDetectHi));
					Assert.IsType<FormException>(shown);
				}
				finally { SimulatedProgrammingInterface.DeviceError = false; }
			});
		}
	}
}
