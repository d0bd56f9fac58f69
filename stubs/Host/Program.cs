// Stands for the host fitting application: it loads the module's GUI component into its main window, as the
// fitting application does, and asks it to save and clean up when the window closes. An error that reaches its
// message loop is written to the log and shown in WinForms' own exception dialog (Continue/Quit), as a host with no
// handler of its own shows it under .NET; Mono would end the program instead. Nothing more.
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppFramework.Utils.ComponentManagement;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.FittingApp.Fentanix;

namespace Host
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.ThreadException += (sender, e) =>
			{
				Console.Error.WriteLine(e.Exception);
				using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(e.Exception))
					if (dialog.ShowDialog() == DialogResult.Abort)
						Application.Exit();
			};
			SplashScreen.ShowForm("Fitting application");

			IComponent component = new FrameComponentFactory().CreateComponent("Fentanix", FrameComponentFactory.ComponentHint, null);
			component.Init();
			IGuiContainer container = (IGuiContainer)component.GetInterface("IGuiContainer");

			Form window = new Form { Text = "Fitting application", Size = new Size(1400, 1000), StartPosition = FormStartPosition.Manual, Location = Point.Empty };
			window.Load += (sender, e) => container.Init(window);
			window.FormClosing += (sender, e) => e.Cancel = !container.SaveData(true) || !container.CleanUp(false, true);
			window.FormClosed += (sender, e) => component.Clear();
			Application.Run(window);
		}
	}
}
