// Stand-in for the GUI's callback that takes a snapshot of the current form for a command.
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.AppPlatform.Facade
{
	public delegate void TakeGuiSnapshotDelegate(Command key, ICompositeCommand composite);
}
