using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework.Utils.ComponentManagement;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>
	/// Starts the module once, on the UI thread, as the host (stubs/Host) does: the component from
	/// the splash screen, FrameComponentFactory, its IGuiContainer, and IGuiContainer.Init on the host's main window when that
	/// loads (a failing Init fails every test that starts the module). The tests of the jobs run on this one program.
	/// </summary>
	internal static class ModuleHost
	{
		private static Exception _initError;

		public static Form Window { get; private set; }

		public static IGuiContainer Container { get; private set; }

		public static void Start()
		{
			UiThread.Run(() =>
			{
				if (Window != null)
				{
					Assert.True(_initError == null, "IGuiContainer.Init failed: " + _initError);
					return;
				}
				SplashScreen.ShowForm("Fitting application");
				IComponent component = new FrameComponentFactory().CreateComponent("Fentanix", FrameComponentFactory.ComponentHint, null);
				component.Init();
				Container = (IGuiContainer)component.GetInterface("IGuiContainer");
				Window = new Host.MainWindow { Size = new Size(1400, 1000) };
				Window.Load += (sender, e) =>
				{
					try { Container.Init(Window); }
					catch (Exception error) { _initError = error; }
				};
				Window.Show();
				// the module's start lets its boxes and dialogs wait for an answer (the first instance); no test may wait
				ZalleRo.AppPlatform.Gui.MsgBox.AutoExporting = true;
				Application.DoEvents();
				Assert.True(_initError == null, "IGuiContainer.Init failed: " + _initError);
				// Init lets message boxes wait for an answer in the first instance; in the tests none may wait.
				ZalleRo.AppPlatform.Gui.MsgBox.AutoExporting = true;
			}, 60);
		}
	}
}
