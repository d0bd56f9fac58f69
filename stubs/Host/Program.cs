// Stands for the host fitting application: it loads the module's GUI component into its main window, as the
// fitting application does, and asks it to clean up (which saves) when the window closes; the window takes Enter as a
// .NET form does. An error that reaches its message loop is written to the log and shown in WinForms' own exception
// dialog (Continue/Quit), as a host with no handler of its own shows it under .NET; Mono would end the program instead.
// Nothing more.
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

			Form window = new MainWindow { Text = "Fitting application", Size = new Size(1400, 1000), StartPosition = FormStartPosition.Manual, Location = Point.Empty };
			window.Load += (sender, e) => container.Init(window);
			window.FormClosing += (sender, e) => e.Cancel = !Close(container);
			window.FormClosed += (sender, e) => component.Clear();
			Application.Run(window);
		}

		/// <summary>The window's closing: the module's CleanUp saves (asking with FormSave) and cleans up; false keeps the window.</summary>
		internal static bool Close(IGuiContainer container)
		{
			return container.CleanUp(false, true);
		}
	}

	/// <summary>The host's main window: Enter clicks the focused button, or else the window's default button.</summary>
	internal sealed class MainWindow : Form
	{
		protected override bool ProcessDialogKey(Keys keyData)
		{
			Control focused = this;
			while (focused is ContainerControl container && container.ActiveControl != null)
				focused = container.ActiveControl;
			// Mono activates the default button before clicking it, and throws where the window doesn't hold it; .NET only clicks it.
			if (keyData == Keys.Enter && !(focused is Button) && AcceptButton is Control button && !Contains(button))
			{
				AcceptButton.PerformClick();
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}
	}
}
