using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppFramework.Utils.ComponentManagement;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>
	/// Starts the module once, on the UI thread, as the host (stubs/Host) does: the component from
	/// FrameComponentFactory, its IGuiContainer, and IGuiContainer.Init on the main window when that loads.
	/// The tests of the jobs run on this one program.
	/// </summary>
	internal static class ModuleHost
	{
		public static Form Window { get; private set; }

		public static IGuiContainer Container { get; private set; }

		public static void Start()
		{
			UiThread.Run(() =>
			{
				if (Window != null)
					return;
				IComponent component = new FrameComponentFactory().CreateComponent("Fentanix", FrameComponentFactory.ComponentHint, null);
				component.Init();
				Container = (IGuiContainer)component.GetInterface("IGuiContainer");
				Window = new Form { Size = new Size(1400, 1000) };
				Window.Load += (sender, e) => Container.Init(Window);
				Window.Show();
				Application.DoEvents();
			}, 60);
		}
	}
}
